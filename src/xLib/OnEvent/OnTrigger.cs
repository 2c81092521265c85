/*
 * Raises one event when a collider enters this object's trigger and another when it leaves. Both
 * events fire only for colliders that pass a filter by object name or tag.
 */
namespace xLib.OnEvent
{
	using UnityEngine;

	public class OnTrigger : MonoBehaviour
	{
		public string[] otherName;
		public string[] otherTag;

		public xEventClass.EventUnity eventUnityEnter;
		public xEventClass.EventUnity eventUnityExit;
		//------------------------------------------------------------------------------------------

		void OnTriggerEnter(Collider other)
		{
			if (IsValid(other))
			{
				eventUnityEnter.Invoke();
			}
		}

		//------------------------------------------------------------------------------------------

		void OnTriggerExit(Collider other)
		{
			if (IsValid(other))
			{
				eventUnityExit.Invoke();
			}
		}

		//------------------------------------------------------------------------------------------

		bool IsValid(Collider other)
		{
			// Both lists empty means no filter, so every collider counts; otherwise a match on any
			// listed name or any listed tag is enough.
			if (otherName.Length == 0 && otherTag.Length == 0)
			{
				return true;
			}

			for (int i = 0; i < otherName.Length; i++)
			{
				if (other.name == otherName[i])
				{
					return true;
				}
			}

			for (int i = 0; i < otherTag.Length; i++)
			{
				if (other.tag == otherTag[i])
				{
					return true;
				}
			}
			return false;
		}
	}
}
