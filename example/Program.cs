/*
 * Builds a demo scene from the music-driven scripts and runs it in the console on the stub engine.
 * A 120 bpm SoundSystem clock drives several things: SetFields objects that feed beat pulses and
 * bar ramps into a bouncer, a zoomer and a RectTransform bouncer, plus timed text, material,
 * duplicate, camera and oscillator scripts. Main then steps PlayerLoop at 1/60 s a frame and turns
 * console key presses into held KeyCodes. It prints the scene's state once each time the whole bar
 * number changes. This goes on until Frame reports that Application.Quit was called, which the
 * QuitOnBar set to bar 8 is there to trigger.
 */
using System;
using System.Threading;
using UnityEngine;

static class Program {
	/// <summary>
	/// Adds T to g, or to a fresh GameObject when g is null; the stub's AddComponent sends Awake at
	/// once, so fields set afterwards are first seen from Start and Update.
	/// </summary>
	static T Add<T>( GameObject g = null) where T : Component, new() => ( g ?? new GameObject()).AddComponent<T>();

	/// <summary>
	/// Each call puts its own SetFields on a new GameObject; params lets a caller pass no ramps,
	/// giving an empty array.
	/// </summary>
	static void Drive( Component target, FieldOutput[] beats, params BarRampOutput[] ramps) {
		var	setter = Add<SetFields>();
		setter.target = target;
		setter.fieldOutputs = beats;
		setter.rampOutputs = ramps;
	}

	static void Main () {
		// SoundSystem sits on the same object as the AudioSource; at 120 bpm in 4/4 a beat lasts
		// 0.5 s and a bar 2 s.
		var	music = Add<SoundSystem>( Add<AudioSource>().gameObject);
		music.Bpm = 120;
		music.Signature = new Vector2( 4, 4);

		var	bouncer = Add<TransformBouncer>();
		bouncer.target = new GameObject().transform;
		var	zoomer = Add<Zoomer>();
		Drive( bouncer, new[] { new FieldOutput { FieldName = "Ty", Beats = new[] { 0.0f, 2.0f }, Window = 0.5f, Mul = 1 } });
		// The zoomer gets no beat pulses, only a Scale ramp; eight bars at 2 s each span 16 s of
		// audio time.
		Drive( zoomer, new FieldOutput[ 0], new BarRampOutput { FieldName = "Scale", Bar = 8, Window = 8, Mul = 2 });

		var	text = Add<TextMesh>();
		var	setter = Add<TextSetter>();
		setter.targets = new[] { text };
		setter.message = "OVERSAMPLING";
		var	show = Add<EnableOnBar>();
		show.target = text.gameObject;
		show.enableOn = 2;
		show.disableOn = 6;

		// At 1/60 s per frame, bar 8 comes after about 960 frames; Frame then returns false and
		// the loop ends.
		Add<QuitOnBar>().bar = 8;

		var	gooage = Add<GooageMaterialSetter>();
		var	sdf = Add<SDFMaterialSetter>();
		gooage.target = new Material();
		sdf.target = new Material();
		sdf.Direction = -1;

		var	duplicates = Add<addrotatedmultiduplicates>();
		duplicates.prefabCycle = new[] { new GameObject(), new GameObject() };
		duplicates.clones = 8;
		duplicates.offset = new Vector3( 0, 0, 4);
		duplicates.Aoffset = new Vector3( 0, 2, 0);
		duplicates.Foffset = Vector3.up;
		duplicates.axis = Vector3.up;
		duplicates.angle = 45;
		duplicates.sizeMod = 0.5f;

		var	camera = Add<Camera>();
		camera.transform.localPosition = new Vector3( 0, 1, -10);
		var	drive = Add<drivearound>( camera.gameObject);
		drive.pitchYawRoll = 0.02f;
		drive.translate = 0.2f;
		drive.fovAdjust = 1;
		Add<wireframeenabler>( camera.gameObject).wireframe = true;

		// In the stub a RectTransform added to an object replaces its Transform, so rotoble and
		// wobble both move a RectTransform.
		var	wobbling = Add<RectTransform>().gameObject;
		var	spin = Add<rotoble>( wobbling);
		spin.amplitude = new Vector3( 0, 0, 30);
		spin.frequency = Mathf.PI;
		var	wobble = Add<wobble>( wobbling);
		wobble.amplitude = new Vector3( 2, 1, 0);
		wobble.frequency = 1;

		var	rectBouncer = Add<RectTransformBouncer>();
		rectBouncer.target = Add<RectTransform>();
		Drive( rectBouncer, new[] { new FieldOutput { FieldName = "Tx", Beats = new[] { 1.0f, 3.0f }, Window = 0.5f, Mul = 3 } });

		var	spinner = Add<rotoble1>();
		spinner.amplitude = new Vector3( 0, 90, 0);
		spinner.frequency = 1;
		spinner.add = new Vector3( 10, 0, 0);

		// shown starts at -1 so bar 0 prints on the first pass; the sleep sits in the step clause,
		// so it also runs after continue.
		for ( int shown = -1; PlayerLoop.Frame( 1 / 60.0f); Thread.Sleep( 16)) {
			// A console gives no key-up events, so held is rebuilt each pass and a key press
			// counts as held for one frame only.
			Input.held.Clear();
			// Console.KeyAvailable throws InvalidOperationException when input is redirected,
			// hence the check first.
			while ( !Console.IsInputRedirected && Console.KeyAvailable) {
				var	key = Console.ReadKey( true);
				// '+' and '-' have no usable ConsoleKey name, so they are mapped by character;
				// other keys pass TryParse only when their ConsoleKey name also exists in KeyCode,
				// such as W, F or UpArrow.
				var	name = key.KeyChar == '+' ? "Plus" : key.KeyChar == '-' ? "Minus" : key.Key.ToString();
				if ( Enum.TryParse( name, out KeyCode code)) {
					Input.held.Add( code);
				}
			}

			// GetBar is cut down to a whole bar, so e.g. 2.25 and 2.9 both count as bar 2 and
			// print once.
			var	bar = (int)music.GetBar();
			if ( bar == shown) {
				continue;
			}
			shown = bar;
			Console.WriteLine( $"bar {bar} bouncer {bouncer.target.localPosition} zoom {zoomer.transform.localScale.x:F2} text {( text.gameObject.activeSelf ? "on" : "off")} \"{text.text}\"" +
				$" _Direction {gooage.target.GetFloat( "_Direction")} _DirectionSDF {sdf.target.GetFloat( "_DirectionSDF")} clone {duplicates.transform.GetChild( 0).position} wobble {wobbling.transform.localPosition}" +
				$" camera {camera.transform.position} forward {camera.transform.forward} fov {camera.fieldOfView} fullScreen {Screen.fullScreen} wireframe {camera.drewWireframe}");
		}
	}
}
