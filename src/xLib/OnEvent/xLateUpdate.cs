/*
 * Raises the assigned event every frame, after all Update calls have run.
 */
namespace xLib.OnEvent
{
	using UnityEngine;

	public class xLateUpdate : MonoBehaviour
	{
		public xEventClass.EventUnity eventUnity;

		//------------------------------------------------------------------------------------------

		void LateUpdate()
		{
			eventUnity.Invoke();
		}
	}
}
