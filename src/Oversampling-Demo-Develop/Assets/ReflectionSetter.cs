/*
 * Drives named public fields on another component from the music clock, using reflection. Each
 * frame, while the SoundSystem bar is within startBar..endBar, every FieldOutput sets its field to
 * the strongest beat pulse among its listed beats. Every BarRampOutput sets its field to a ramp
 * around a given bar. Both results are then multiplied by Mul and offset by Add.
 */
using UnityEngine;
using System.Reflection;


[System.Serializable]
public class FieldOutput {
	public string	FieldName;
	public float[]	Beats;
	public float	Window;
	public float	Mul;
	public float	Add;
}

[System.Serializable]
public class BarRampOutput {
	public string	FieldName;
	public bool		RampDown;
	public float	Bar;
	public float	Window;
	public float	Mul;
	public float	Add;
}

public class SetFields : MonoBehaviour {
	public Component		target;
	public FieldOutput[]	fieldOutputs;
	public BarRampOutput[]	rampOutputs;

	void Start () {
	}
	
	public float	startBar = 0.0f, endBar = 9999.0f;

	void Update () {
		var ss = SoundSystem.getInstance();

		if ( ss.GetBar() < this.startBar || ss.GetBar() > this.endBar) {
			return;
		}

		foreach ( var output in this.fieldOutputs) {
			FieldInfo	fieldInfo = target.GetType().GetField( output.FieldName);
			float		val = 0.0f;

			// Because val starts at 0 and the loop keeps the maximum, an empty Beats array leaves
			// the field at just Add.
			foreach ( var beat in output.Beats) {
				val = Mathf.Max( val, ss.GetBeat( beat, output.Window));
			}

			fieldInfo.SetValue( target, val * output.Mul + output.Add);
		}

		foreach ( var output in this.rampOutputs) {
			FieldInfo	fieldInfo = target.GetType().GetField( output.FieldName);
			float		val = output.RampDown
								? ss.GetBarRampDown( output.Bar, output.Window)
								: ss.GetBarRampUp( output.Bar, output.Window);

			fieldInfo.SetValue( target, val * output.Mul + output.Add);
		}

	}
}
