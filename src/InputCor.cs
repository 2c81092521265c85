/*
 * Forwards control values to MnInput: gas as the vertical axis, and direction as a gear.
 */
using UnityEngine;

public class InputCor : MonoBehaviour
{

	public float gas;
	public float dir;

	public void SetGas (float var)
	{
		gas = var;
		SendVertical ();
	}

	public void SetDir (float var)
	{
		// Maps 0..1 onto -1..1, so 1 gives gear 1.
		dir = 2 * var - 1;
		Singleton<MnInput>.ins.SetGear (Mathf.RoundToInt (dir));
	}

	void SendVertical ()
	{
		Singleton<MnInput>.ins.SetVertical (gas);
	}
}
