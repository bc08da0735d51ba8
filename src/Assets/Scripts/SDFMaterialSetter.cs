/*
 * Each frame copies Direction into the material's _DirectionSDF property, using an ID cached in
 * Start.
 */
using UnityEngine;

public class SDFMaterialSetter : MonoBehaviour {
	public Material	target;

	public float	Direction = 1.0f;

	private int _directionIndex;

	void Start () {
		_directionIndex = Shader.PropertyToID("_DirectionSDF");
	}
	
	void Update () {
		target.SetFloat(_directionIndex, Direction);
	}
}
