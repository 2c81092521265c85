/*
 * Raises the assigned event once, from Unity's Start, before this component's first frame update.
 */
namespace xLib.OnEvent
{
	using UnityEngine;

	public class OnStart_ : MonoBehaviour
	{
		public xEventClass.EventUnity eventUnity;

		//------------------------------------------------------------------------------------------

		void Start()
		{
			eventUnity.Invoke();
		}
	}
}
