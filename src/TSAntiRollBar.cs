/*
 * Links two wheels: each step, the difference in compression times coefficient pushes them in
 * opposite directions.
 */
using UnityEngine;

public class TSAntiRollBar : MonoBehaviour
{
	public TSSimpleCar_Wheel wheel1;
	public TSSimpleCar_Wheel wheel2;
	public float coefficient = 6000;

	void FixedUpdate ()
	{				
		// For example, compressions of 0.1 and 0.05 with 6000 give 300.
		var spring = (wheel1.compression - wheel2.compression) * coefficient;
		wheel1.AntiRollBarForce = spring;
		wheel2.AntiRollBarForce = -spring;
	}
}
