/*
 * Pushes inspector-set floats into shader properties on the target material every frame, so edits
 * or animation of the fields show up immediately. Start turns each property name into an integer
 * ID once, and Update writes through those IDs. The direction value does not come from a field: it
 * is derived from the SoundSystem bar and flips between -1 and 1 every DirectionBars bars.
 */
using UnityEngine;

public class GooageMaterialSetter : MonoBehaviour {
	public Material	target;

	public float	Size1 = 0.41f;
	public float	Size2 = 2.65f;
	public float	Size3 = 0.81f;

	public float	Depth1 = 0.19f;
	public float	Depth2 = 0.8f;
	public float	Depth3 = 1.46f;

	public float	Speed1 = 1.0f;
	public float	Speed2 = 20.0f;
	public float	Speed3 = 40.0f;

	public float	Fade = 1.0f;

	public float	DirectionBars = 1.0f;

	private int _size1Index;
	private int _size2Index;
	private int _size3Index;

	private int _depth1Index;
	private int _depth2Index;
	private int _depth3Index;

	private int _speed1Index;
	private int _speed2Index;
	private int _speed3Index;

	private int _fadeIndex;

	private int _directionIndex;

	void Start () {
		_size1Index = Shader.PropertyToID("_Size1");
		_size2Index = Shader.PropertyToID("_Size2");
		_size3Index = Shader.PropertyToID("_Size3");

		_depth1Index = Shader.PropertyToID("_Depth1");
		_depth2Index = Shader.PropertyToID("_Depth2");
		_depth3Index = Shader.PropertyToID("_Depth3");

		_speed1Index = Shader.PropertyToID("_Speed1");
		_speed2Index = Shader.PropertyToID("_Speed2");
		_speed3Index = Shader.PropertyToID("_Speed3");

		_fadeIndex = Shader.PropertyToID("_Fade");

		_directionIndex = Shader.PropertyToID("_Direction");
	}
	
	void Update () {
		target.SetFloat(_size1Index, Size1);
		target.SetFloat(_size2Index, Size2);
		target.SetFloat(_size3Index, Size3);

		target.SetFloat(_depth1Index, Depth1);
		target.SetFloat(_depth2Index, Depth2);
		target.SetFloat(_depth3Index, Depth3);

		target.SetFloat(_speed1Index, Speed1);
		target.SetFloat(_speed2Index, Speed2);
		target.SetFloat(_speed3Index, Speed3);

		target.SetFloat(_fadeIndex, Fade);

		var directionBar = SoundSystem.getInstance().GetBar();
		// With DirectionBars 1, bar 2.4 floors to 2, and 2 % 2 gives 0, so direction is -1. Bar
		// 3.1 gives 1, so direction is 1.
		var directionSign = (int)Mathf.Floor( directionBar / this.DirectionBars) % 2;
		var direction = directionSign * 2 - 1;

		target.SetFloat(_directionIndex, direction);
	}
}
