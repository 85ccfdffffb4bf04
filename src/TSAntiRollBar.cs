/*
 * Each physics step gives the two wheels equal and opposite forces, equal to their compression
 * difference times coefficient.
 */
using UnityEngine;

public class TSAntiRollBar : MonoBehaviour {

	public TSSimpleCar_Wheel wheel1;
	public TSSimpleCar_Wheel wheel2;
	public float coefficient = 6000;

	void FixedUpdate () {
		float force = (wheel1.compression - wheel2.compression) * coefficient;
		wheel1.AntiRollBarForce = force;
		wheel2.AntiRollBarForce = -force;
	}
}
