using System;
using System.Collections.Generic;
using UnityEngine;

public class MnQuality : Singleton<MnQuality>
{
    public event Action onQualityChange = delegate { };
    public event Action onQualityCancel = delegate { };

    /// <summary>
    /// The level the device's memory suits: below 1 GB Low, below 2 GB Medium, else High. Worked
    /// out on each read, since MnPlayer.Awake may read it before this object wakes.
    /// </summary>
    public int autoLevel
    {
        get
        {
            int memory = SystemInfo.systemMemorySize;
            int level = 2;

            if (memory < 1024)
            {
                level = 0;
            }
            else if (memory < 2048)
            {
                level = 1;
            }

            return Mathf.Clamp(level, 0, QualitySettings.names.Length - 1);
        }
    }

    /// <summary>
    /// Index of name in QualitySettings.names; an unknown name gives 0, the lowest level.
    /// </summary>
    public int GetQualityLevel(string name)
    {
        return Mathf.Max(0, Array.IndexOf(QualitySettings.names, name));
    }

    public void SetQualityLevelNow(int level)
    {
        QualitySettings.SetQualityLevel(level, true);
    }

    /// <summary>
    /// Applies level at once and asks to keep it: accept raises onQualityChange, cancel puts the
    /// old level back and raises onQualityCancel.
    /// </summary>
    public void SetQualityLevel(int level)
    {
        int oldLevel = QualitySettings.GetQualityLevel();
        SetQualityLevelNow(level);

        List<EventDelegate> onAccept = new List<EventDelegate>();
        EventDelegate.Set(onAccept, delegate
        {
            onQualityChange();
        });

        List<EventDelegate> onCancel = new List<EventDelegate>();
        EventDelegate.Set(onCancel, delegate
        {
            SetQualityLevelNow(oldLevel);
            onQualityCancel();
        });

        Singleton<MnPopup>.ins.Show(onAccept, onCancel);
        Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("KeepQuality");
    }
}
