/*
 * Hides the cursor, then quits the application once playback reaches the configured bar.
 */
using UnityEngine;

public class QuitOnBar : MonoBehaviour {
	public float	bar = 99.0f;

	void Start () {
		Cursor.visible = false;
	}
	
	void Update () {
		if ( SoundSystem.getInstance().GetBar() >= this.bar) {
			Application.Quit();
		}
	}
}
