using UnityEngine;

/// <summary>
/// Shows its object only while LayoutSetup's choice for message is on, e.g. ("Control", "Button").
/// It listens from Awake to OnDestroy, so a hidden object can show again.
/// </summary>
public class LayoutListener : MonoBehaviour
{
    public string message;
    public string choice;

    void Awake()
    {
        Messenger<string, bool>.AddListener(message, OnChoice);
    }

    void OnDestroy()
    {
        Messenger<string, bool>.RemoveListener(message, OnChoice);
    }

    void OnChoice(string name, bool on)
    {
        if (name == choice)
        {
            gameObject.SetActive(on);
        }
    }
}
