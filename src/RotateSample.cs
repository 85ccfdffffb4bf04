/*
 * Rocks this object about x back and forth, with an easing overshoot.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {

	void Start () {
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
