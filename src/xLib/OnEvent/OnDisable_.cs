/*
 * Raises the assigned event whenever this component is disabled, in edit mode as well as play
 * mode.
 */
namespace xLib.OnEvent
{
	using UnityEngine;

	[ExecuteInEditMode]
	public class OnDisable_ : MonoBehaviour
	{
		public xEventClass.EventUnity eventUnity;

		//------------------------------------------------------------------------------------------

		void OnDisable()
		{
			eventUnity.Invoke();
		}
	}
}
