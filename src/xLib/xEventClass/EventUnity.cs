namespace xLib.xEventClass
{
	using System;
	using UnityEngine.Events;

	/// <summary>
	/// A UnityEvent wrapped for the inspector; the OnEvent components and AdvertBase invoke it.
	/// </summary>
	[Serializable]
	public class EventUnity
	{
		public UnityEvent eventClass = new UnityEvent();

		public void Invoke()
		{
			eventClass.Invoke();
		}
	}
}
