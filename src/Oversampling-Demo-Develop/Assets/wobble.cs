using UnityEngine;

public class wobble : MonoBehaviour {
	public bool		additive = false;
	public Vector3 amplitude;
	public float frequency;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		var val = Mathf.Cos( Time.time * frequency);

		if ( additive) {
			// Additive mode adds to the current position every frame, so offsets accumulate
			// instead of oscillating around a fixed point.
			this.GetComponent<RectTransform>().localPosition = this.GetComponent<RectTransform>().localPosition + amplitude * val;
		}
		else {
			this.GetComponent<RectTransform>().localPosition = amplitude * val;
		}
	}
}
