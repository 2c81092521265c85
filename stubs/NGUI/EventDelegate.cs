// Stand-in for NGUI's EventDelegate: a callback kept in lists that buttons and popups run.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    public Callback callback;

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    public void Execute()
    {
        if (callback != null)
        {
            callback();
        }
    }

    // Makes the list hold just this callback.
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    // Runs each delegate of the list in order; a null list runs nothing.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null)
            {
                list[i].Execute();
            }
        }
    }
}
