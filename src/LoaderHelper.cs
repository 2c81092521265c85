/*
 * Loads the level given by levelNo or levelName, either through the MnLoader singleton, which can
 * show a loading screen and load asynchronously, or directly through Application.LoadLevel in the
 * methods ending in U.
 */
using UnityEngine;

public class LoaderHelper : MonoBehaviour
{
    public int levelNo;
    public string levelName;

    public void LoadLevelNo()
    {
        Singleton<MnLoader>.ins.LoadLevel(levelNo);
    }

    public void LoadLevelName()
    {
        Singleton<MnLoader>.ins.LoadLevel(levelName);
    }

    public void LoadLevelNoU()
    {
        Application.LoadLevel(levelNo);
    }

    public void LoadLevelNameU()
    {
        Application.LoadLevel(levelName);
    }
}
