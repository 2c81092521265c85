/*
 * Raises the assigned event once per frame from Unity's Update.
 */
namespace xLib.OnEvent
{
	using UnityEngine;

	public class xUpdate : MonoBehaviour
	{
		public xEventClass.EventUnity eventUnity;

		//------------------------------------------------------------------------------------------

		void Update()
		{
			eventUnity.Invoke();
		}
	}
}
