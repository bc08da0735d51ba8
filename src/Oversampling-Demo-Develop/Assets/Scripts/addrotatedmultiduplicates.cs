/*
 * Spawns a set of child clones and animates their layout every frame. Start instantiates clones
 * objects and parents each one under this object; it cycles through prefabCycle when that array
 * has entries and otherwise uses prefab. Each Update first calls animate, which turns every base
 * setting into base + amplitude * cos(time * frequency) and stores it in the R fields. Update then
 * places clone i by scaling, translating and rotating it by amounts proportional to i. The public
 * setters change only the base values, which animate reads on the next frame.
 */
using UnityEngine;

public class addrotatedmultiduplicates : MonoBehaviour {
	public GameObject[] prefabCycle;

	[Header("Main")]
	public GameObject	prefab;
	public Vector3		offset;
	public float		offsetModFreq;
	public float		offsetModAmp;
	public Vector3		spacing;
	public Vector3		axis;
	public float		angle;
	public Vector3		selfRotation;
	public float		sizeMod;
	public float		sizeModFreq;
	public int			clones;

	[Header("Amplitude")]
	public Vector3		Aoffset;
	public float		AoffsetModFreq;
	public float		AoffsetModAmp;
	public Vector3		Aspacing;
	public Vector3		Aaxis;
	public float		Aangle;
	public Vector3		AselfRotation;
	public float		AsizeMod;
	public float		AsizeModFreq;

	[Header("Frequency")]
	public Vector3		Foffset;
	public float		FoffsetModFreq;
	public float		FoffsetModAmp;
	public Vector3		Fspacing;
	public Vector3		Faxis;
	public float		Fangle;
	public Vector3		FselfRotation;
	public float		FsizeMod;
	public float		FsizeModFreq;

	/// <summary>
	/// Per-frame results of animate. Update reads these, but its orbit rotation uses the base angle
	/// rather than Rangle.
	/// </summary>
	private Vector3		Roffset;
	private float		RoffsetModFreq;
	private float		RoffsetModAmp;
	private Vector3		Rspacing;
	private Vector3		Raxis;
	private float		Rangle;
	private Vector3		RselfRotation;
	private float		RsizeMod;
	private float		RsizeModFreq;

	private GameObject[]	instances;

	public void SetOffsetModFreq( float value) {
		this.offsetModFreq = value;
	}

	public void SetOffsetModAmp( float value) {
		this.offsetModAmp = value;
	}

	public void SetAngle( float value) {
		this.angle = value;
	}

	public void SetSelfRotationX( float value) {
		this.selfRotation.x = value;
	}

	public void SetSelfRotationY( float value) {
		this.selfRotation.y = value;
	}

	public void SetSelfRotationZ( float value) {
		this.selfRotation.z = value;
	}

	public void SetSpacingX( float value) {
		this.spacing.x = value;
	}

	public void SetSpacingY( float value) {
		this.spacing.y = value;
	}

	public void SetSpacingZ( float value) {
		this.spacing.z = value;
	}

	public void SetSizeMod( float value) {
		this.sizeMod = value;
	}

	public void SetSizeModFreq( float value) {
		this.sizeModFreq = value;
	}
	void Start () {
		// The array is sized once from clones, so Update relies on clones keeping this value
		// afterwards.
		instances = new GameObject[ clones];

		for ( int i = 0; i < clones; i++) {
			if ( prefabCycle.Length > 0) {
				// With three prefabs in the cycle, clones 0, 1, 2 and 3 use prefabs 0, 1, 2 and 0.
				instances[ i] = Instantiate( prefabCycle[ i % prefabCycle.Length], offset, Quaternion.identity);
			}
			else {
				instances[ i] = Instantiate( prefab, offset, Quaternion.identity);
			}
			instances[ i].transform.SetParent( transform);
		}
	}
	
	void Update () {
		animate();

		for ( int i = 0; i < clones; i++) {
			GameObject	g = instances[ i];
			// Scale swings between 0 and 2 * RsizeMod across the clones. For example, RsizeMod 1
			// and RsizeModFreq 90 give clone 0 scale 2, clone 1 scale 1 and clone 2 scale 0.
			float		scale = this.RsizeMod + this.RsizeMod * Mathf.Cos( i * Mathf.Deg2Rad * this.RsizeModFreq);

			g.transform.localScale = Vector3.one * scale;

			// Position and rotation are reset each frame, so the steps below start fresh instead
			// of piling up on the previous frame's result.
			g.transform.position = this.Roffset;

			g.transform.rotation = Quaternion.identity;
			// Rotation is identity at this point, so these local-space translations move along
			// world axes. The offset is added a second time here, scaled by the cosine of the
			// clone index times RoffsetModFreq and Rangle, taken in degrees.
			g.transform.Translate( this.Roffset * this.RoffsetModAmp * Mathf.Cos( i * Mathf.Deg2Rad * this.RoffsetModFreq * this.Rangle));
			g.transform.Translate( i * this.Rspacing);
			// Orbits clone i around this object's position by i * angle degrees; for example,
			// angle 30 puts clone 3 at 90 degrees.
			g.transform.RotateAround( this.transform.position, this.Raxis, i * this.angle);
			// Self rotation comes last, in local space, multiplied by the index.
			g.transform.Rotate( this.RselfRotation * i);
		}		
	}

	void animate() {
		float	time = Time.time;

		this.Roffset = new Vector3(
							getAnimated( time, this.offset.x, this.Aoffset.x, this.Foffset.x),
							getAnimated( time, this.offset.y, this.Aoffset.y, this.Foffset.y),
							getAnimated( time, this.offset.z, this.Aoffset.z, this.Foffset.z)
						);

		this.RoffsetModFreq = getAnimated( time, this.offsetModFreq, this.AoffsetModFreq, this.FoffsetModFreq);
		this.RoffsetModAmp = getAnimated( time, this.offsetModAmp, this.AoffsetModAmp, this.FoffsetModAmp);

		this.Rspacing = new Vector3(
							getAnimated( time, this.spacing.x, this.Aspacing.x, this.Fspacing.x),
							getAnimated( time, this.spacing.y, this.Aspacing.y, this.Fspacing.y),
							getAnimated( time, this.spacing.z, this.Aspacing.z, this.Fspacing.z)
						);

		this.Raxis = new Vector3(
							getAnimated( time, this.axis.x, this.Aaxis.x, this.Faxis.x),
							getAnimated( time, this.axis.y, this.Aaxis.y, this.Faxis.y),
							getAnimated( time, this.axis.z, this.Aaxis.z, this.Faxis.z)
						);

		this.Rangle = getAnimated( time, this.angle, this.Aangle, this.Fangle);

		this.RselfRotation = new Vector3(
							getAnimated( time, this.selfRotation.x, this.AselfRotation.x, this.FselfRotation.x),
							getAnimated( time, this.selfRotation.y, this.AselfRotation.y, this.FselfRotation.y),
							getAnimated( time, this.selfRotation.z, this.AselfRotation.z, this.FselfRotation.z)
						);

		this.RsizeMod = getAnimated( time, this.sizeMod, this.AsizeMod, this.FsizeMod);
		this.RsizeModFreq = getAnimated( time, this.sizeModFreq, this.AsizeModFreq, this.FsizeModFreq);
	}

	/// <summary>
	/// Example: b 2, amplitude 0.5 and frequency 1 at t = pi seconds give 2 + 0.5 * -1 = 1.5. Zero
	/// amplitude returns b unchanged, and zero frequency gives a constant b + amplitude.
	/// </summary>
	float getAnimated( float t, float b, float amplitude, float frequency) {
		return b + amplitude * Mathf.Cos( t * frequency);
	}
}
