using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's message window. Each Show puts back the default header, text, button and colour,
/// so callers set their own labels after Show.
/// </summary>
public class MnPopup : Singleton<MnPopup>
{
    public GameObject popup;
    public GameObject cancelButton;

    public UILabel headerLabel;
    public UILabel infoLabel;
    public UILabel acceptLabel;

    List<EventDelegate> onAccept;
    List<EventDelegate> onCancel;

    public Color headerColor
    {
        get { return headerLabel.color; }
        set { headerLabel.color = value; }
    }

    /// <summary>
    /// Only an accept button; a null list just closes.
    /// </summary>
    public void Show(List<EventDelegate> onAccept)
    {
        Open(onAccept, null, false);
    }

    /// <summary>
    /// Accept and cancel buttons; either list may be null.
    /// </summary>
    public void Show(List<EventDelegate> onAccept, List<EventDelegate> onCancel)
    {
        Open(onAccept, onCancel, true);
    }

    void Open(List<EventDelegate> onAccept, List<EventDelegate> onCancel, bool cancel)
    {
        this.onAccept = onAccept;
        this.onCancel = onCancel;

        headerLabel.text = Localization.Get("Info");
        infoLabel.text = "";
        acceptLabel.text = Localization.Get("Ok");
        headerColor = Color.white;

        cancelButton.SetActive(cancel);
        popup.SetActive(true);
    }

    /// <summary>
    /// Closes before the list runs, so a list that shows another popup leaves that one open.
    /// </summary>
    public void AcceptButton()
    {
        List<EventDelegate> list = onAccept;
        Close();
        EventDelegate.Execute(list);
    }

    public void CancelButton()
    {
        List<EventDelegate> list = onCancel;
        Close();
        EventDelegate.Execute(list);
    }

    void Close()
    {
        onAccept = null;
        onCancel = null;
        popup.SetActive(false);
    }
}
