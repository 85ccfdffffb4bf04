/*
 * Moves this object linearly to Point's position over two seconds.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {
	public GameObject Point;
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("position", Point.transform, "easeType", iTween.EaseType.linear, "time", 2));
	}
}
