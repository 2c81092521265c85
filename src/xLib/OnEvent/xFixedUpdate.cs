/*
 * Raises the assigned event on every physics step, from Unity's FixedUpdate.
 */
namespace xLib.OnEvent
{
	using UnityEngine;

	public class xFixedUpdate : MonoBehaviour
	{
		public xEventClass.EventUnity eventUnity;

		//------------------------------------------------------------------------------------------

		void FixedUpdate()
		{
			eventUnity.Invoke();
		}
	}
}
