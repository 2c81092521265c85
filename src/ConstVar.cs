using UnityEngine;

/// <summary>
/// Inspector-only holder of one value per type, with no behaviour.
/// </summary>
public class ConstVar : MonoBehaviour {
    public float _float;
    public byte _byte;
    public int _int;
    public string _string;
}
