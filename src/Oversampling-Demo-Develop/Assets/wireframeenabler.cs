/*
 * Turns on GL wireframe for just this camera's render when wireframe is set, and resets it
 * afterwards.
 */
using UnityEngine;

public class wireframeenabler : MonoBehaviour {
	public bool	wireframe = false;

	void OnPreRender() {
		GL.wireframe = this.wireframe;
	}
	
	void OnPostRender() {
		GL.wireframe = false;
	}
	
	void Start () {
		
	}
	
	void Update () {

	}
}
