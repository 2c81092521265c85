/*
 * Component holding a single int value set in the Inspector.
 */
using UnityEngine;

public class InfoInt : MonoBehaviour {
    public int _int = 0;
}
