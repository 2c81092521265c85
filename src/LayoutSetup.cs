/*
 * Stores control and layout choices in the player's save record and pushes them out as Messenger
 * broadcasts. Each setter writes its field and then calls SetupAll. SetupAll maps the control
 * string to MnInput's input type and broadcasts one boolean per option, so listeners can show or
 * hide the matching UI.
 */
using UnityEngine;

public class LayoutSetup : MonoBehaviour
{
    void Start()
    {
        SetupAll();
    }

    public void SetControlType(string var)
    {       
        Singleton<MnPlayer>.ins.savePlayer.control = var;
        SetupAll();
    }

    public void SetLayout(string var)
    {
        Singleton<MnPlayer>.ins.savePlayer.layout = var;
        SetupAll();
    }

    public void SetupMnInput(string var)
    {    
        // Only "Hardware" and "Gyro" get their own input type; any other string, including
        // "SteeringWheel" and "Button", falls through to InputType.other.
        if (var == "Hardware") {
            Singleton<MnInput>.ins.inputType = InputType.hardware;
        }
        else if (var == "Gyro") {
            Singleton<MnInput>.ins.inputType = InputType.gyro;
        }
        else {
            Singleton<MnInput>.ins.inputType = InputType.other;
        }
    }

    public void SetupAll()
    {
        SetupMnInput(Singleton<MnPlayer>.ins.savePlayer.control);

        Messenger<string, bool>.Broadcast("Layout", "Left", Singleton<MnPlayer>.ins.savePlayer.layout == "Left");
        Messenger<string, bool>.Broadcast("Layout", "Right", Singleton<MnPlayer>.ins.savePlayer.layout == "Right");


        Messenger<string, bool>.Broadcast("Control", "Gyro", Singleton<MnPlayer>.ins.savePlayer.control == "Gyro");
        Messenger<string, bool>.Broadcast("Control", "SteeringWheel", Singleton<MnPlayer>.ins.savePlayer.control == "SteeringWheel");
        Messenger<string, bool>.Broadcast("Control", "Button", Singleton<MnPlayer>.ins.savePlayer.control == "Button");

        // "!Gyro" is true only for SteeringWheel or Button, so with Hardware both "Gyro" and
        // "!Gyro" are broadcast as false.
        Messenger<string, bool>.Broadcast("Control", "!Gyro", Singleton<MnPlayer>.ins.savePlayer.control == "SteeringWheel" || Singleton<MnPlayer>.ins.savePlayer.control == "Button");
        Messenger<string, bool>.Broadcast("Control", "!Hardware", Singleton<MnPlayer>.ins.savePlayer.control != "Hardware");
    }
}
