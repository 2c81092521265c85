namespace xLib.libAdvert
{
	using UnityEngine;

	/// <summary>
	/// One ad network that xAdvert loads and shows in turn. The id comes from MnIdPlatform under
	/// key. A shown ad is used up, so it must load again before the next show.
	/// </summary>
	public abstract class AdvertBase : MonoBehaviour
	{
		public string key;
		protected string idPlatform;

		public bool isLoaded;

		//------------------------------------------------------------------------------------------

		public xEventClass.EventUnity onShow = new xEventClass.EventUnity();
		public xEventClass.EventUnity onClose = new xEventClass.EventUnity();
		public xEventClass.EventUnity onReward = new xEventClass.EventUnity();

		//==========================================================================================

		void Awake()
		{
			idPlatform = MnIdPlatform.GetIdPlatform(key);
		}

		void Start()
		{
			Register(true);
		}

		void OnDestroy()
		{
			Register(false);
		}

		//==========================================================================================

		protected virtual void Register(bool value)
		{
		}

		protected virtual void SetLoaded(bool value)
		{
		}

		protected abstract void Load();

		protected abstract void Show();

		//==========================================================================================

		public void LoadBase()
		{
			if (isLoaded)
			{
				return;
			}

			Load();
		}

		public void ShowBase()
		{
			if (!isLoaded)
			{
				return;
			}

			SetLoadedBase(false);
			onShow.Invoke();
			Show();
		}

		//==========================================================================================

		/// <summary>
		/// Only a change reaches SetLoaded, so an override that marks other instances (UnityAdsVideo)
		/// does not come back to this one.
		/// </summary>
		protected void SetLoadedBase(bool value)
		{
			if (isLoaded == value)
			{
				return;
			}

			isLoaded = value;
			SetLoaded(value);
		}

		protected void OnLoadFailBase()
		{
			SetLoadedBase(false);
		}

		protected void OnCloseBase()
		{
			onClose.Invoke();
		}

		protected void OnRewardBase()
		{
			onReward.Invoke();
		}
	}
}
