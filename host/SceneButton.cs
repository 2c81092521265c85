// The engine's part: a button as the scene wires it. A tap calls method, on a component of the same
// object with one of the scene's arguments, or runs the scene's onClick list.
using System.Collections.Generic;
using UnityEngine;

public class SceneButton : MonoBehaviour
{
    public string method;
    public string[] arguments = new string[0];
    public List<EventDelegate> onClick;
}
