/*
 * Each frame activates target only while the SoundSystem bar is between enableOn and disableOn,
 * both inclusive.
 */
using UnityEngine;

public class EnableOnBar : MonoBehaviour {
	public GameObject	target;
	public float		enableOn;
	public float		disableOn = 9999.0f;
	
	void Start () {
		
	}
	
	void Update () {
		float	bar = SoundSystem.getInstance().GetBar();
		
		target.SetActive( bar >= this.enableOn && bar <= disableOn);
	}
}
