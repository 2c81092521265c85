/*
 * Component holding a true and a false flag set in the Inspector.
 */
using UnityEngine;

public class InfoBool : MonoBehaviour {
    public bool _true = true;
    public bool _false = false;
}
