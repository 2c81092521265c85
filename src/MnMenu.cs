/*
 * Menu controller that redraws the player avatar whenever MnActions raises onRefresh and shows the
 * "splash" ad once. Start subscribes and then forces a refresh; OnDestroy unsubscribes only if
 * MnActions still exists.
 */
using UnityEngine;

public class MnMenu : Singleton<MnMenu> {

    public UI2DSprite avatarPlayer;
    public UI2DSprite avatarCompany;

    /// <summary>
    /// It is static, so it outlives scene reloads and blocks any further splash ads.
    /// </summary>
    static bool isSplashShown;

    void Start() {
        Singleton<MnActions>.ins.onRefresh += OnRefresh;
        Singleton<MnActions>.ins.Refresh();
    }

    void LateUpdate() {
        TryShowSplash();
    }

    void OnRefresh() {
        avatarPlayer.sprite2D = Singleton<MnPlayer>.ins.saveProfile.pPicS;
    }

    void OnDestroy() {
        if (Singleton<MnActions>.ins != null)
            Singleton<MnActions>.ins.onRefresh -= OnRefresh;
    }

    void TryShowSplash() {
        if (isSplashShown)
            return;

        if (MnUnity.IsAdReady("splash")) {
            isSplashShown = true;
            Singleton<MnUnity>.ins.ShowAd("splash");
        }
    }
}
