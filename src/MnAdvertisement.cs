using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class MnAdvertisement : Singleton<MnAdvertisement>
{
    public string urlPath;
    private bool isSet;
    private string idInterstitialAdvert;
    private static Dictionary<string, string> infoAdvert = new Dictionary<string, string>();

    private void Start()
    {
        StartCoroutine(LoadUrlXml());
    }

    private IEnumerator LoadUrlXml()
    {
        MnDebug.Log("LoadUrlXml");

        string randomStamp = "?p=" + Random.Range(1, 10000);

        WWW www = new WWW(urlPath + randomStamp);

        yield return www;

        if (www.error == null)
        {
            MnDebug.Log("LoadUrlXml Ok");

            // A list that does not parse counts as a failed load.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(www.text);

                string keyNow = "key";
                #if UNITY_EDITOR_WIN && UNITY_5
                keyNow = "pc";
                #elif UNITY_ANDROID
                keyNow = "idAndroid";
                #elif UNITY_IOS
                keyNow = "idIos";
                #endif

                infoAdvert = new Dictionary<string, string>();
                infoAdvert.Clear();
                MnDebug.Log(keyNow);

                foreach (XmlNode node in doc.GetElementsByTagName("InfoAdvert"))
                {
                    string key = node["key"].InnerText;
                    string id = node[keyNow].InnerText;

                    MnDebug.Log(key + ": " + id);
                    infoAdvert.Add(key, id);
                }

                TryGetIds();
            }
            catch (System.Exception e)
            {
                MnDebug.Log("LoadUrlXml fail: " + e.Message);
            }
        }
        else
        {
            MnDebug.Log("LoadUrlXml fail");
        }
            
        isSet = true;
        www.Dispose();
        www = null;
    }

    private void TryGetIds()
    {
        if (infoAdvert.TryGetValue("Interstitial-Advert-" + CountryCode.ToCountryCode(Application.systemLanguage), out idInterstitialAdvert))
        {
            MnDebug.Log(CountryCode.ToCountryCode(Application.systemLanguage) + ": Ads: " + idInterstitialAdvert);
        }
        else
        {
            infoAdvert.TryGetValue("Interstitial-Advert", out idInterstitialAdvert);
            MnDebug.Log("Ads: " + idInterstitialAdvert);
        }
    }

    public void LoadInterstitialAdLate(float value)
    {
        Invoke("LoadInterstitialAd", value);
    }

    public void LoadInterstitialAd()
    {
        if (!isSet)
        {
            return;
        }

        switch (idInterstitialAdvert)
        {
            case "unity":
                break;
            case "facebook":
                Singleton<MnFbAudience>.ins.LoadInterstitialAd();
                break;
            default:
                Singleton<MnUltimate>.ins.LoadInterstitialAd();
                break;
        }
    }

    public void ShowInterstitialAdLate(float value)
    {
        Invoke("ShowInterstitialAd", value);
    }

    public void ShowInterstitialAd()
    {
        if (!isSet)
        {
            return;
        }

        switch (idInterstitialAdvert)
        {
            case "unity":
                Singleton<MnUnity>.ins.ShowAd("interstitial");
                break;
            case "facebook":
                Singleton<MnFbAudience>.ins.ShowInterstitialAd();
                break;
            default:
                Singleton<MnUltimate>.ins.ShowInterstitialAd();
                break;
        }
    }
}
