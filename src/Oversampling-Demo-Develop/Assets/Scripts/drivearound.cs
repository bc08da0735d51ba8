/*
 * Flies the camera object from the keyboard. The arrow keys pitch and yaw, Q and E roll, WASD move
 * in local space, plus and minus change the Camera field of view, and F toggles full screen. Every
 * rotation or move stores the resulting local pose. When no key is held, the object snaps back to
 * that stored pose and then takes the push rotations, so pushPitch, pushYaw and pushRoll act as an
 * offset on top of the pose and do not accumulate.
 */
using UnityEngine; 

public class drivearound : MonoBehaviour {
	public float pitchYawRoll;
	public float translate;
	public float fovAdjust;
	public bool fullScreen		= false;

	public float pushPitch		= 0.0f;
	public float pushYaw		= 0.0f;
	public float pushRoll		= 0.0f;

	/// <summary>
	/// The last pose set by keyboard input, starting as the pose at Start. The idle branch rebuilds
	/// the transform from it every frame.
	/// </summary>
	Quaternion	m_storedRotation;
	Vector3		m_storedPosition;

	void Start () {
		this.m_storedRotation = transform.localRotation;
		this.m_storedPosition = transform.localPosition;
	}

	void Update () {
		if ( Input.GetKey (KeyCode.UpArrow)){
			this.Pitch( this.pitchYawRoll);
		}

		if ( Input.GetKey (KeyCode.DownArrow)){
			this.Pitch( -this.pitchYawRoll);
		}

		if ( Input.GetKey (KeyCode.LeftArrow)){
			this.Yaw( -this.pitchYawRoll);
		}

		if ( Input.GetKey (KeyCode.RightArrow)){
			this.Yaw( this.pitchYawRoll);
		}

		if ( Input.GetKey (KeyCode.Q)){
			this.Roll( this.pitchYawRoll);
		}

		if ( Input.GetKey (KeyCode.E)){
			this.Roll( -this.pitchYawRoll);
		}

		if ( Input.GetKey( KeyCode.A)){
			this.Translate( Vector3.left * this.translate);
		}

		if ( Input.GetKey( KeyCode.D)){
			this.Translate( Vector3.right * this.translate);
		}

		if ( Input.GetKey( KeyCode.W)){
			this.Translate( Vector3.forward * this.translate);
		}

		if ( Input.GetKey( KeyCode.S)){
			this.Translate( Vector3.back * this.translate);
		}

		if ( Input.GetKey( KeyCode.Plus)){
			this.FovAdjust( this.fovAdjust);
		}

		if ( Input.GetKey( KeyCode.Minus)){
			this.FovAdjust( -this.fovAdjust);
		}

		if ( Input.GetKeyDown( KeyCode.F)){
			this.FullScreen( !Screen.fullScreen);
		}

		if(!Input.anyKey){
			transform.localPosition = this.m_storedPosition;
			transform.localRotation = this.m_storedRotation;

			// The push angles are in radians and are converted to degrees. They are applied in
			// pitch, yaw, roll order, and each one turns about the axis as already moved by the
			// previous step.
			transform.RotateAround( transform.position, transform.right,   Mathf.Rad2Deg * this.pushPitch);
			transform.RotateAround( transform.position, transform.up,      Mathf.Rad2Deg * this.pushYaw);
			transform.RotateAround( transform.position, transform.forward, Mathf.Rad2Deg * this.pushRoll);
		}
	}

	void Pitch( float amount) {
		// pitchYawRoll counts as radians per frame, so the turning speed depends on the frame
		// rate.
		transform.RotateAround( transform.position, transform.right, Mathf.Rad2Deg * amount);		

		m_storedPosition = transform.localPosition;
		m_storedRotation = transform.localRotation;
	}

	void Yaw( float amount) { 
		transform.RotateAround( transform.position, transform.up, Mathf.Rad2Deg * amount);		

		m_storedPosition = transform.localPosition;
		m_storedRotation = transform.localRotation;
	}

	void Roll( float amount) {
		transform.RotateAround( transform.position, transform.forward, Mathf.Rad2Deg * amount);		

		m_storedPosition = transform.localPosition;
		m_storedRotation = transform.localRotation;
	}

	void Translate( Vector3 localspaceMove) {
		transform.Translate( localspaceMove);
		m_storedPosition = transform.localPosition;
		m_storedRotation = transform.localRotation;
	}

	void FovAdjust( float amount) {
		GetComponent<Camera>().fieldOfView += amount;
	}

	void FullScreen( bool fs) {
		Screen.fullScreen = fs;
	}
}
