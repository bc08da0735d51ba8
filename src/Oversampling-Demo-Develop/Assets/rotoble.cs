using UnityEngine;

public class rotoble : MonoBehaviour {
	public Vector3	amplitude;
	public float	frequency;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		var val = Mathf.Cos( Time.time * frequency);
		// Swings between -amplitude and +amplitude degrees. frequency is in radians per second.
		this.GetComponent<RectTransform>().localEulerAngles = amplitude * val;
	}
}
