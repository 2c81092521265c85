/*
 * DB1 holds an array of DB0 tables picked by a byte type index, and each DB0 picks one
 * serializable AssetMain by id, by position, by stepping or at random. curSelection remembers the
 * last pick, so GetByOrder moves relative to it. Reads go through ArrayEx.Get, so an index at or
 * past the end yields a new empty AssetMain instead of null.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AssetMain {
    public byte id;
    public string assetName;
}

[System.Serializable]
public class DB0 : ScriptableObject {
    public AssetMain[] assets;
    private int curSelection;

    public AssetMain GetByID(byte id)
    {
        if (assets != null)
        {
            // Id 255 becomes -1, which GetByIndex turns into a random index in [0, Length).
            if (id == 255)
            {
                curSelection = -1;
            }
            else if (assets.Length > 0)
            {
                curSelection = -1;

                try
                {
                    curSelection = ArrayEx.FindIndex(assets, asset => asset.id == id);
                }
                catch (System.Exception e)
                {
                    Debug.Log(e);
                }

                // An unmatched id, or an exception logged above, falls back to the first asset.
                if (curSelection == -1)
                {
                    curSelection = 0;
                }
            }
            else
            {
                curSelection = 0;
            }
        }

        return GetByIndex(curSelection);
    }

    public AssetMain GetByIndex(int index)
    {
        if (index == -1)
        {
            index = UnityEngine.Random.Range(0, assets.Length);
        }

        curSelection = index;

        // With 3 assets, index 3 returns a fresh AssetMain with id 0 and no name instead of
        // throwing.
        return assets.Get<AssetMain>(curSelection);
    }

    public AssetMain GetByOrder(int value)
    {
        // With 4 assets, stepping +1 from 3 gives 4 and wraps to 0, and -1 from 0 wraps to 3;
        // larger steps are not wrapped.
        curSelection += value;

        if (curSelection == assets.Length)
        {
            curSelection = 0;
        }
        else if (curSelection == -1) 
        {
            curSelection = assets.Length - 1;
        }

        return assets.Get<AssetMain>(curSelection);
    }

    public AssetMain GetRandom()
    {
        curSelection = UnityEngine.Random.Range(0, assets.Length);
        return assets.Get<AssetMain>(curSelection);
    }
}

public class DB1 : ScriptableObject {
    public string name;
    public DB0[] db0;

    public AssetMain GetByID(byte type1, byte id)
    {
        if (db0[type1] == null)
        {
            return null;
        }

        return db0.Get(type1).GetByID(id);
    }

    public AssetMain GetByIndex(byte type1, byte index)
    {
        if (db0[type1] == null)
        {
            return null;
        }

        return db0.Get(type1).GetByIndex(index);
    }

    public AssetMain GetByOrder(byte type1, int value)
    {
        if (db0[type1] == null)
        {
            return null;
        }

        return db0.Get(type1).GetByOrder(value);
    }
}
