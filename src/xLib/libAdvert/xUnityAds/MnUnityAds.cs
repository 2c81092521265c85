/*
 * Initializes Unity Ads at Start with the game id looked up by key, passing the device's test flag
 * as test mode.
 */
namespace xLib.libAdvert.xUnityAds
{
	using UnityEngine;
	using UnityEngine.Advertisements;

	public class MnUnityAds : Singleton<MnUnityAds>
	{
		public string key;
		private string idPlatform;

		//==========================================================================================

		void Start()
		{
			Init();
		}

		//==========================================================================================

		void Init()
		{
			Debug.Log("Init MnUnityAds");
			Advertisement.Initialize(MnIdPlatform.GetIdPlatform(key), Singleton<MnSystemInfo>.ins.isTestDevice);
		}
	}
}
