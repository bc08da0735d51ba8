using UnityEngine;

public class rotoble1 : MonoBehaviour {
	public Vector3	amplitude;
	public float	frequency;
	public Vector3	add;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		var val = Mathf.Cos( Time.time * frequency);
		// Swings in degrees between add - amplitude and add + amplitude.
		this.GetComponent<Transform>().localEulerAngles = amplitude * val + add;
	}
}
