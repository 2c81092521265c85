/*
 * Saves and loads byte arrays as files named after a key with a .save extension in the persistent
 * data folder. Get returns null when the file is missing, and DeleteAll removes the whole
 * persistent data folder with everything in it.
 */
using UnityEngine;
using System.IO;

public static class StPlayerPrefs
{
    static string Path(string file)
    {
        return Application.persistentDataPath + "/" + file + ".save";
    }

    public static void Set(string file, byte[] data)
    {
        File.WriteAllBytes(Path(file), data);
    }

    public static byte[] Get(string file)
    {
        if (File.Exists(Path(file)))
        {
            return File.ReadAllBytes(Path(file));
        }

        return null;
    }

    public static void DeleteAll()
    {
        DirectoryInfo d = new DirectoryInfo(Application.persistentDataPath);
        d.Delete(true);
    }
}
