// Stand-in for Audience Network's InterstitialAd: loads at once, and a shown ad logs its impression and closes.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        public Action InterstitialAdDidLoad;
        public Action<string> InterstitialAdDidFailWithError;
        public Action InterstitialAdWillLogImpression;
        public Action InterstitialAdDidClick;
        public Action InterstitialAdWillClose;

        /// <summary>
        /// The placement id is ignored; the real SDK requests ads for that placement.
        /// </summary>
        public InterstitialAd(string placementId)
        {
        }

        public void Register(GameObject gameObject)
        {
        }

        public void LoadAd()
        {
            if (InterstitialAdDidLoad != null)
            {
                InterstitialAdDidLoad();
            }
        }

        public void Show()
        {
            if (InterstitialAdWillLogImpression != null)
            {
                InterstitialAdWillLogImpression();
            }
            if (InterstitialAdWillClose != null)
            {
                InterstitialAdWillClose();
            }
        }

        // A disposed ad reports nothing more.
        public void Dispose()
        {
            InterstitialAdDidLoad = null;
            InterstitialAdDidFailWithError = null;
            InterstitialAdWillLogImpression = null;
            InterstitialAdDidClick = null;
            InterstitialAdWillClose = null;
        }
    }
}
