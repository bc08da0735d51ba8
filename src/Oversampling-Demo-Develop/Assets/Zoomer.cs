/*
 * Each frame sets this object's own local scale to its Start scale plus Scale on every axis, so
 * Scale 0.5 turns 1 into 1.5.
 */
using UnityEngine;

public class Zoomer : MonoBehaviour {

	public Transform target;

	Vector3 m_originalScale = Vector3.zero;
	Vector3 m_addScale = Vector3.zero;
	public float Scale;



	void Start () {
		m_originalScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		m_addScale.x = Scale;
		m_addScale.y = Scale;
		m_addScale.z = Scale;

		transform.localScale = m_originalScale + m_addScale;
	}
}
