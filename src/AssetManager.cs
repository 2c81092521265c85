/*
 * DBM1 holds an array of DBM0 tables picked by a byte type index, and each DBM0 picks one of its
 * AssetMainM components by id, by position, by stepping or at random. Every DBM0 lookup stores its
 * choice in curSelection, so GetByOrder steps from whatever the last call selected. GetByID falls
 * back to the first asset when no id matches and treats id 255 as a request for a random asset.
 */
using UnityEngine;

public class AssetMainM : MonoBehaviour {
    public byte id;
    public string assetName;
}

[System.Serializable]
public class DBM0 : ScriptableObject {
    public AssetMainM[] assets;
    private int curSelection;

    public AssetMainM GetByID(byte id) {
        if (assets != null) {
            if (id == 255)
            {
                curSelection = -1;
            }
            else if ( assets.Length > 0 )
            {
                curSelection    = -1;

                try
                {
                    // FindIndex returns -1 on no match; if the predicate throws, for example on a
                    // null slot, the catch logs it and curSelection stays -1, which the next check
                    // turns into 0.
                    curSelection    = ArrayEx.FindIndex(assets, asset => asset.id == id);
                }
                catch (System.Exception e)
                {
                    Debug.Log(e);
                }

                if (curSelection == -1) {
                    curSelection = 0;
                }
            }
            else {
                curSelection = 0;
            }
        }

        // When assets is null no branch runs, so the previous curSelection is passed on unchanged.
        return GetByIndex(curSelection);
    }

    /// <summary>
    /// -1 means a random index in [0, Length). An index past the end, or an empty array, gives null
    /// instead of throwing.
    /// </summary>
    public AssetMainM GetByIndex(int index)
    {
        if (index == -1) {
            index = Random.Range(0, assets.Length);
        }

        curSelection   = index;

        return assets != null && curSelection < assets.Length ? assets[curSelection] : null;
    }

    public AssetMainM GetByOrder(int value)
    {
        // Only a one-step overrun wraps: with 5 assets and curSelection 4, +1 gives 5 and wraps to
        // 0, and -1 from 0 gives -1 and wraps to 4; an index past the end returns null.
        curSelection    += value;

        if (curSelection == assets.Length)
        {
            curSelection    = 0;
        }
        else if (curSelection == -1)
        {
            curSelection    = assets.Length - 1;
        }

        return assets != null && curSelection < assets.Length ? assets[curSelection] : null;
    }

    public AssetMainM GetRandom()
    {
        curSelection    = Random.Range(0, assets.Length);
        return assets != null && curSelection < assets.Length ? assets[curSelection] : null;
    }
}

public class DBM1 : ScriptableObject {
    public string name;
    public DBM0[] db0;

    public AssetMainM GetByID(byte type1, byte id)
    {
        // A null slot returns null here instead of calling GetByID on it.
        if (db0[type1] == null)
        {
            return null;
        }

        return db0.Get(type1).GetByID(id);
    }

    public AssetMainM GetByIndex(byte type1, byte index)
    {
        if (db0[type1] == null)
        {
            return null;
        }

        return db0.Get(type1).GetByIndex(index);
    }

    public AssetMainM GetByOrder(byte type1, int value)
    {
        if (db0[type1] == null)
        {
            return null;
        }

        return db0.Get(type1).GetByOrder(value);
    }
}
