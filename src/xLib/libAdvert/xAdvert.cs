/*
 * Rotates through ad slots in an order read from downloaded XML. Start fetches the list from the
 * address looked up by key and tries a second time if the first attempt fails. It then loads the
 * first slot in the order, and each close loads the next. TryShow shows the current slot if it is
 * ready, otherwise it advances. The show, close and reward callbacks of every slot are relayed
 * through this class's own Action fields.
 */
namespace xLib.libAdvert
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml;
	using UnityEngine;
	using UnityEngine.Events;

	public class xAdvert : MonoBehaviour
	{
		public string key;

		public AdvertBase[] advert;
		/// <summary>
		/// Holds indices into advert in showing order; one slot may be listed more than once, and
		/// the byte type limits indices to 255.
		/// </summary>
		public List<byte> indexOrder;

		//==========================================================================================

		bool isXmlSuccess;
		int tryCount;

		bool isRegistered;

		int orderCurrent;
		int indexCurrent;

		//------------------------------------------------------------------------------------------

		public System.Action onShow = () => { };
		public System.Action onClose = () => { };
		public System.Action onReward = () => { };

		//==========================================================================================

		void Start()
		{
			StartCoroutine(TryLoadXml());
			Register(true);
		}

		//==========================================================================================

		void OnDestroy()
		{
			Register(false);
		}

		//==========================================================================================

		IEnumerator TryLoadXml()
		{
			tryCount++;

			string urlPlatform = MnIdPlatform.GetIdPlatform(key);

			if (string.IsNullOrEmpty(urlPlatform))
			{
				yield return null;
			}

			string stamp = string.Empty;
			stamp += "&";
			// A random query value gives each request a different URL.
			stamp += "p=" + Random.Range(1, 1000000);

			WWW www = new WWW(urlPlatform + stamp);
			yield return www;

			if (www.error == null)
			{
				// A list that does not parse counts as a failed load and keeps the order it had.
				List<byte> orderOld = new List<byte>(indexOrder);
				try
				{
					XmlDocument docXml = new XmlDocument();
					docXml.XmlResolver = null;
					docXml.LoadXml(www.text);

					// DEFAULT gives the base order. The element named after the device region is
					// read second and replaces it, while a region with no element leaves DEFAULT
					// in place.
					UseXmlNodeList(docXml.GetElementsByTagName("DEFAULT"));

					string region = PreciseLocale.GetRegion();

					UseXmlNodeList(docXml.GetElementsByTagName(region));

					isXmlSuccess = true;
				}
				catch (System.Exception e)
				{
					Debug.Log(e);
					indexOrder = orderOld;
				}
			}

			www.Dispose();
			www = null;

			OnTryLoadFinish();
			yield return null;
		}

		//==========================================================================================

		void UseXmlNodeList(XmlNodeList nodeList)
		{
			if (nodeList.Count == 0)
			{
				return;
			}

			indexOrder.Clear();

			// Only the first matching element counts; for example, two v elements holding 2 and 0
			// give order 2, 0. A bad number throws, which TryLoadXml treats as a failed load.
			XmlNodeList n_order = nodeList.Item(0).SelectNodes("v");
			for (int i = 0; i < n_order.Count; i++)
			{
				indexOrder.Add(byte.Parse(n_order[i].InnerText));
			}
		}

		//==========================================================================================

		void OnTryLoadFinish()
		{
			// After one failed attempt tryCount is 1, so a second attempt starts. After that, the
			// rotation runs with whatever order it has.
			if (!isXmlSuccess && tryCount < 2)
			{
				StartCoroutine(TryLoadXml());
				return;
			}

			// Set to -1 so that LoadNext's increment lands on position 0.
			orderCurrent = -1;
			LoadNext();
		}

		//==========================================================================================

		void Register(bool value)
		{
			// Repeated calls with the same value do nothing, so listeners never attach twice.
			if (isRegistered == value)
			{
				return;
			}
			isRegistered = value;

			if (value)
			{
				for (int i = 0; i < advert.Length; i++)
				{
					advert[i].onShow.eventClass.AddListener(OnShow);
					advert[i].onClose.eventClass.AddListener(OnClose);
					advert[i].onReward.eventClass.AddListener(OnReward);
				}
			}
			else
			{
				for (int i = 0; i < advert.Length; i++)
				{
					advert[i].onShow.eventClass.RemoveListener(OnShow);
					advert[i].onClose.eventClass.RemoveListener(OnClose);
					advert[i].onReward.eventClass.RemoveListener(OnReward);
				}
			}
		}

		//==========================================================================================

		public void OnShow()
		{
			onShow();
		}
		public void OnClose()
		{
			onClose();
			LoadNext();
		}
		public void OnReward()
		{
			onReward();
		}

		//==========================================================================================

		void LoadNext()
		{
			if (!enabled)
			{
				return;
			}

			orderCurrent++;
			// Wraps past the end: with three entries, position 2 advances to 3 and resets to 0.
			if (orderCurrent + 1 > indexOrder.Count)
			{
				orderCurrent = 0;
			}

			indexCurrent = indexOrder[orderCurrent];
			advert[indexCurrent].LoadBase();
		}

		//==========================================================================================

		public void TryShow()
		{
			if (!enabled)
			{
				return;
			}

			if (!gameObject.activeInHierarchy)
			{
				return;
			}

			for (int i = 0; i < indexOrder.Count; i++)
			{
				// Checks at most as many slots as the order holds. Each unready slot starts the
				// next one loading, and only a loaded slot is shown.
				if (advert[indexCurrent].isLoaded)
				{
					advert[indexCurrent].ShowBase();
					break;
				}
				else
				{
					LoadNext();
				}
			}
		}
	}
}
