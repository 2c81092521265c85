/*
 * Component holding a single float value set in the Inspector.
 */
using UnityEngine;

public class InfoFloat : MonoBehaviour {
    public float _float = 0f;
}
