/*
 * Shows the end-of-mission panels. Both the win and lose paths pause through MnControlUI, hide the
 * pause and control UI and clear all three panels, then open one. The win coroutine counts the
 * reward lines up in stages timed by unscaled time, then pays the money, posts the score, tries an
 * interstitial ad and reveals the buttons.
 */
using UnityEngine;
using System.Collections;

public class MnScorePanel : Singleton<MnScorePanel> {
    public GameObject demoPanel;
    public GameObject losePanel;
    public GameObject winPanel;

    public UI2DSprite[] characterSprites;
    public UILabel baseReward;
    public UILabel timeLabel;
    public UILabel timeReward;
    public UILabel penaltyLabel;
    public UILabel penaltyPrice;
    public UILabel totalReward;
    public UILabel totalScore;
    public GameObject videoButton;
    public GameObject shareButton;

    public GameObject buttonsMenu;

    public void DisableAll() {
        demoPanel.SetActive(false);
        losePanel.SetActive(false);
        winPanel.SetActive(false);
    }

    public void CleanOthers() {
        Singleton<MnControlUI>.ins.controlUI.SetActive(false);
    }

    public void SetLosePanel() {
        Singleton<MnControlUI>.ins.PauseButton();
        Singleton<MnControlUI>.ins.pauseUI.SetActive(false);

        DisableAll();
        CleanOthers();

        SetCharacterSprites(Singleton<MnAssets>.ins.questCharacterSprite);
        losePanel.SetActive(true);
        Singleton<xLib.libAdvert.MnAdvert>.ins.TryShowInterstitial();
    }

    public void SetWinPanel() {
        Singleton<MnControlUI>.ins.PauseButton();
        Singleton<MnControlUI>.ins.pauseUI.SetActive(false);

        DisableAll();
        CleanOthers();

        SetCharacterSprites(Singleton<MnAssets>.ins.questCharacterSprite);

        // Mission 0 gets the demo panel and no reward payout.
        if (StMission.id == 0) {
            demoPanel.SetActive(true);
            Singleton<xLib.libAdvert.MnAdvert>.ins.TryShowInterstitial();
        } else {
            StartCoroutine(WinPanelAnim());
        }
    }

    void SetCharacterSprites(Sprite tempSprite) {
        Debug.Log("CodeToggle");
    }

    IEnumerator WinPanelAnim() {
        winPanel.SetActive(true);

        Singleton<MnGeneralAudio>.ins.coinLoop.Play();

        float timer = 0f;
        float progress = 0f;
        // Each stage takes about one second; progress can slightly pass 1, but Lerp clamps it.
        while (timer < 1f) {
            // Unscaled delta time keeps the count-up moving even when the time scale is 0, as
            // during a pause.
            timer += Time.unscaledDeltaTime;
            progress = timer / 1f;

            baseReward.text = Mathf.Lerp(0, Singleton<MnMission>.ins.cash, progress).ToString("F0");

            yield return new WaitForEndOfFrame();
        }

        timer = 0f;
        progress = 0f;
        while (timer < 1f) {
            timer += Time.unscaledDeltaTime;
            progress = timer / 1f;

            timeLabel.text = Mathf.Lerp(0, Singleton<MnMission>.ins.time, progress).ToString("F1") + " S";
            timeReward.text = Mathf.Lerp(0, Singleton<MnMission>.ins.time * Singleton<MnMission>.ins.cashSecond, progress).ToString("F0");

            yield return new WaitForEndOfFrame();
        }

        timer = 0f;
        progress = 0f;
        while (timer < 1f) {
            timer += Time.unscaledDeltaTime;
            progress = timer / 1f;

            penaltyLabel.text = Mathf.Lerp(0, Singleton<MnMission>.ins.penalty, progress).ToString("F0");
            // Each penalty is shown as 100 currency deducted.
            penaltyPrice.text = "-" + Mathf.Lerp(0, Singleton<MnMission>.ins.penalty * 100, progress).ToString("F0");

            yield return new WaitForEndOfFrame();
        }

        timer = 0f;
        progress = 0f;
        // Total is cash + time × cashSecond − penalty × 100, rounded up, and the score is half of
        // it, rounded up. Example: cash 500, time 30, cashSecond 10 and penalty 2 give 500 + 300 −
        // 200 = 600 money and 300 score.
        int totalMoney = Mathf.CeilToInt(Singleton<MnMission>.ins.cash + Singleton<MnMission>.ins.time * Singleton<MnMission>.ins.cashSecond - Singleton<MnMission>.ins.penalty * 100);
        int tempScore = Mathf.CeilToInt(totalMoney * 0.5f);

        // Only the money is floored at zero; the score was computed first and can stay negative.
        // Example: a total of -50 gives score -25 and money 0.
        if (totalMoney < 0)
            totalMoney = 0;

        // This final stage lasts two seconds, twice as long as the others.
        while (timer < 2f) {
            timer += Time.unscaledDeltaTime;
            progress = timer / 2f;

            totalScore.text = Mathf.Lerp(0, tempScore, progress).ToString("F0");
            totalReward.text = Mathf.Lerp(0, totalMoney, progress).ToString("F0");

            yield return new WaitForEndOfFrame();
        }

        Singleton<MnGeneralAudio>.ins.coinLoop.Stop();

        // Money and the leaderboard are updated only after the whole animation has run.
        Singleton<MnPlayer>.ins.AddMoney(totalMoney, false);
        Singleton<MnPlayer>.ins.SetLeaderboard(StMission.id, tempScore);

        // Half-second unscaled waits come before and after the interstitial; after them the video,
        // share and menu buttons appear.
        yield return StartCoroutine(CoroutineUtils.WaitForUnscaledSeconds(0.5f));
        Singleton<xLib.libAdvert.MnAdvert>.ins.TryShowInterstitial();
        yield return StartCoroutine(CoroutineUtils.WaitForUnscaledSeconds(0.5f)); 
        videoButton.SetActive(true);
        shareButton.SetActive(true);
        buttonsMenu.SetActive(true);

        yield return null;
    }
}
