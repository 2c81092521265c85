using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Component
{
	private static T ins_;    
    public static T ins
    {
        get
        {
            // Lazy lookup: the first access searches the scene, so ins works before Awake. It
            // stays null if no such object exists.
            if (!ins_)
            {
				ins_ = FindObjectOfType<T>();
			}
            
            return ins_;
        }
        private set { ins_ = value; }
    }

    internal virtual void Awake()
    {
        //If I am the first instance, make me the Singleton
        if (!ins)
        {
            // An instance found earlier by the getter equals this, so no branch runs for it.
            ins = this as T;
        }
        //If a Singleton already exists and you find
        //another reference in scene, destroy it!
        //Destroying the whole gameobject attached!
        else if (ins != this)
        {
            Destroy(gameObject);
        }
    }
}
