using System;

public static class ArrayEx
{
    /// <summary>
    /// A null array or an index at or past Length yields a fresh new T() instead of throwing. A
    /// negative index still throws.
    /// </summary>
    public static T Get<T>(this T[] source, int index) where T : new()
    {
        if (source == null)
        {
            return new T();
        }

        if (index >= source.Length)
        {
            return new T();
        }

        return source[index];
    }

    /// <summary>
    /// i want create if not yet
    /// </summary>
    public static T Get<T>(ref T[] source, int index, bool setNull = true, bool initilize = true) where T : new()
    {
        // With setNull a missing or null slot gets a new T(); an existing item is kept.
        if (setNull && (source == null || index >= source.Length || source[index] == null))
        {
            Set<T>(ref source, index, new T(), initilize);
        }

        return Get<T>(source, index);
    }

    /// <summary>
    /// Grows target to at least index+1 items and keeps existing items at their positions. It never
    /// shrinks, and a negative index is ignored.
    /// </summary>
    public static void IncreseLenght<T>(ref T[] target, int index, bool initialize = true) where T : new()
    {
        if (index < 0)
        {
            return;
        }

        if (target == null)
        {
            target = new T[index + 1];
        }

        if (index >= target.Length)
        {
            T[] temp    = new T[index + 1];
            // temp is longer than target, so this copies target into its front.
            MergeArray(ref temp, target);
            target  = temp;
        }

        //set all items to new value
        if (initialize)
        {
            Initalize(ref target);
        }
    }

    /// <summary>
    /// after Set array my contains some uninitalized item
    /// after loop all items my contain initilized items
    /// </summary>
    public static void Initalize<T>(ref T[] target) where T: new()
    {
        // A null array becomes empty, and every null slot gets new T(). For value types no slot is
        // null, so nothing changes.
        if (target == null)
        {
            target  = new T[0];
        }

        for (int i = 0; i < target.Length; ++i)
        {
            if (target[i] == null)
            {
                target[i] = new T();
            }
        }
    }

    /// <summary>
    /// if target is null, i will create target
    /// if target has less length(completely less, equal no need, more may need) , this will resize target
    /// then with second check, OBJ added to target
    /// </summary>
    public static void Set<T>(ref T[] target, int index, T obj = default(T), bool initialize = true) where T : new()
    {
        // A negative index is ignored silently and target stays untouched.
        if (index < 0)
        {
            return;
        }

        IncreseLenght(ref target, index, initialize);

        //obj is not filled, create new
        if (obj == null)
        {
            obj = new T();
        }

        target[index] = obj;
    }

    /// <summary>
    /// If target is long enough, source overwrites its first items. Otherwise target becomes a copy
    /// of source. Example: target length 2 and source length 3 leaves target equal to source.
    /// </summary>
    public static void MergeArray<T>(ref T[] target, T[] source) where T : new()
    {
        if (target == null) {
            target  = new T[0];
        }

        if (source == null) {
            return;
        }

        if (target.Length >= source.Length)
        {
            
            source.CopyTo(target, 0);
        }
        else
        {
            target  = (T[]) source.Clone();
        }
    }

    //find index item of predicate
    public static int FindIndex<T>(this T[] items, Func<T, bool> predicate) 
    {
        // Returns -1 for a null array, a null predicate or no match. Otherwise it returns the
        // first matching position.
        if (items == null)
        {
            return -1;
        }

        if (predicate == null)
        {
            return -1;
        }

        int tempIndex    = -1;

        if (items.Length > 0)
        {
            foreach (T item in items)
            {
                ++tempIndex;
                if (predicate(item))
                {
                    return tempIndex;
                }
            }
        }

        return -1;
    }
}
