// Stand-in for Unity's UnityEvent: listeners added in the scene (persistent, copied by Instantiate
// onto the copies of their targets) and at run time (AddListener, not copied).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<Delegate> persistent = new List<Delegate>();
        internal List<Delegate> runtime = new List<Delegate>();

        internal UnityEventBase CopyWith(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (Delegate call in persistent)
            {
                if (call.Target is Object target && map.TryGetValue(target, out Object mapped))
                {
                    copy.persistent.Add(Delegate.CreateDelegate(call.GetType(), mapped, call.Method));
                }
                else
                {
                    copy.persistent.Add(call);
                }
            }
            return copy;
        }

        protected void Run(params object[] args)
        {
            var calls = new List<Delegate>(persistent);
            calls.AddRange(runtime);
            foreach (Delegate call in calls)
            {
                try
                {
                    call.DynamicInvoke(args);
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            runtime.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            runtime.Remove(call);
        }

        /// <summary>What the editor's event list holds: a call set in the scene.</summary>
        public void AddPersistentListener(UnityAction call)
        {
            persistent.Add(call);
        }

        public void Invoke()
        {
            Run();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            runtime.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            runtime.Remove(call);
        }

        public void AddPersistentListener(UnityAction<T0> call)
        {
            persistent.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            Run(arg0);
        }
    }
}
