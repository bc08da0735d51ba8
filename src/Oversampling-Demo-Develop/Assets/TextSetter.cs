/*
 * Copies message into every listed TextMesh once, at Start.
 */
using UnityEngine;

public class TextSetter : MonoBehaviour {
	[TextArea(3, 10)]
	public string	message;

	public TextMesh[]	targets;

	void Start () {
		foreach ( var target in targets) {
			target.text = message;
		}
	}
	
	void Update () {
		
	}
}
