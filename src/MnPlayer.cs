/*
 * Holds and manages the player, profile and mission save data. Awake loads the saves, picks a
 * language once and applies a quality level. AddMoney and SetLeaderboard change the saved values,
 * save them, and report through popups or the game service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MnPlayer : Singleton<MnPlayer>
{
    public SavePlayer savePlayer;
    public SaveProfile saveProfile;
    public SaveMission saveMission;

    private void Awake()
    {
        base.Awake();
        // Set before Load, which replaces savePlayer with whatever its Load returns, so this
        // random name only stays if that return keeps it.
        savePlayer.pName = "GS" + UnityEngine.Random.Range(0, 1000000).ToString();
        Load();
        SetInitialLanguage();
        SetQualityLevel();
    }

    private void OnApplicationQuit()
    {
        Save();
    }

    public void Save()
    {
        savePlayer.Save();
        saveProfile.Save();
    }

    public void Load()
    {
        // A "ResetGame" value of 1 wipes both preference stores and rebuilds the MnAssets saves
        // before loading. PlayerPrefs.DeleteAll also removes the flag itself, so the reset happens
        // once.
        if (PlayerPrefs.GetInt("ResetGame", 0) == 1)
        {
            StPlayerPrefs.DeleteAll();
            PlayerPrefs.DeleteAll();
            Singleton<MnAssets>.ins.LoadSaves();
        }

        savePlayer = savePlayer.Load();
        saveProfile = saveProfile.Load();
        saveMission = saveMission.Load();
    }

    public void ResetGame()
    {
    }
    
    public IEnumerator AddMoneyLate(float delayTime, int value, bool isPopUp = false)
    {
        yield return new WaitForSeconds(delayTime);
        Singleton<MnPlayer>.ins.AddMoney(value, isPopUp);
        yield return null;
    }

    public bool AddMoney(int value, bool isPopUp = false)
    {
        MnDebug.Log("AddMoney: " + value);
        bool temp;

        // Negative values spend money. For example, cash 100 with value -150 gives -50, so cash
        // stays 100, a not-enough-cash popup offers the store, and false is returned.
        if (savePlayer.cash + value >= 0)
        {
            savePlayer.cash += value;
            savePlayer.Save();
            Singleton<MnGeneralAudio>.ins.coinShot.Play();
            temp = true;
            MnDebug.Log("Total Money: " + savePlayer.cash);
        }
        else
        {
            List<EventDelegate> ed = new List<EventDelegate>();
            EventDelegate.Set(ed, delegate
            {
                Singleton<MnStore>.ins.uiStore.SetActive(true);
            });
            Singleton<MnPopup>.ins.Show(ed);
            Singleton<MnPopup>.ins.headerLabel.text = Localization.Get("Warning");
            Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("NotEnoughCash");
            Singleton<MnPopup>.ins.acceptLabel.text = Localization.Get("Store");
            Singleton<MnPopup>.ins.headerColor = Color.red;
            temp = false;
        }

        // This popup is shown whenever isPopUp is set, including after a failed spend.
        if (isPopUp)
        {
            Singleton<MnPopup>.ins.Show(null);
            Singleton<MnPopup>.ins.headerLabel.text = Localization.Get("MoneyAdded");
            Singleton<MnPopup>.ins.infoLabel.text = "+$" + value.ToString();
        }

        Singleton<MnActions>.ins.Refresh();
        return temp;
    }

    public void SetLeaderboard(int mission, int score)
    {
        // The score is added to the running total and the total is submitted. The per-mission best
        // is replaced only when score is at least the stored value; for example, stored 500 and
        // score 500 rewrites it.
        Singleton<MnPlayer>.ins.savePlayer.totalScore += score;
        Singleton<MnPlayer>.ins.savePlayer.Save();
        SetLeaderboard("Leaderboard", Singleton<MnPlayer>.ins.savePlayer.totalScore);

        if (score >= ArrayEx.Get(Singleton<MnPlayer>.ins.saveMission.score, mission))
        {
            ArrayEx.Set(ref Singleton<MnPlayer>.ins.saveMission.score, mission, score, true);
            Singleton<MnPlayer>.ins.saveMission.Save();
        }
    }

    private void SetLeaderboard(string id, int score)
    {
        // While the game service is disconnected, submissions are dropped, not queued.
        if (!SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.IsConnected)
        {
            return;
        }

        SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.SubmitScore(id, score, 0);
    }

    public void SetQualityLevel()
    {
        // Until "QualitySet" is stored as nonzero, the saved quality name is overwritten with the
        // level at MnQuality.autoLevel.
        if (PlayerPrefs.GetInt("QualitySet", 0) == 0)
        {
            savePlayer.quality = QualitySettings.names[Singleton<MnQuality>.ins.autoLevel];
        }

        Singleton<MnQuality>.ins.SetQualityLevelNow(Singleton<MnQuality>.ins.GetQualityLevel(savePlayer.quality));

        // The low-device popup appears each time this runs while autoLevel is 0, whatever quality
        // was saved.
        if (Singleton<MnQuality>.ins.autoLevel == 0)
        {
            Singleton<MnPopup>.ins.Show(null);
            Singleton<MnPopup>.ins.headerLabel.text = Localization.Get("YourDeviceLow");
            Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("YouCanPlayLow");
        }
    }

    public void SetInitialLanguage()
    {
        string storeLang = CountryCode.ToCountryLang(Application.systemLanguage);
        int languageSet = PlayerPrefs.GetInt("LangSet", 0);

        // The key is set to 180 before the search, so the system-language match runs only once
        // until PlayerPrefs are cleared.
        if (languageSet >= 180)
        {
            return;
        }

        PlayerPrefs.SetInt("LangSet", 180);
        MnDebug.Log("LangSet: " + languageSet);

        int knownLangIndex = -1;
        string[] knownLanguages = Localization.knownLanguages;

        if (knownLangIndex == -1)
        {
            for (int i = 0; i < knownLanguages.Length; i++)
            {
                if (knownLanguages[i] == storeLang)
                {
                    knownLangIndex = i;
                    Localization.language = knownLanguages[i];
                    break;
                }
            }
        }

        // storeLang comes from CountryCode.ToCountryLang; when it matches no known language, the
        // first one is used.
        if (knownLangIndex == -1)
        {
            knownLangIndex = 0;
            Localization.language = knownLanguages[0];
            MnDebug.Log("Language not found");
        }
    }
}
