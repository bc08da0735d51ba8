/*
 * Each frame places target at its Start local position plus (Tx, Ty, Tz), so offsets replace each
 * other instead of adding up.
 */
using UnityEngine;

public class RectTransformBouncer : MonoBehaviour {

	public RectTransform	target;
	Vector3					bounce = Vector3.zero;
	public float			Tx, Ty, Tz;

	Vector3 storedPosition;



	void Start () {
		storedPosition = target.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		bounce.x = Tx;
		bounce.y = Ty;
		bounce.z = Tz;

		target.localPosition = storedPosition + bounce;
	}
}
