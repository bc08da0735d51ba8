/*
 * Exercises the scripts through the stub engine by stepping PlayerLoop in fixed 0.125 s frames.
 * Each test checks fields, transforms and material floats against numbers worked out from a 120
 * bpm, 4/4 clock, where a beat is 0.5 s and a bar 2 s. The scene, Time, Input, Screen, Cursor, GL
 * and the quit flag are static and shared. For that reason the constructor clears them before each
 * test and parallel runs are turned off. The AudioSource clock moves only inside Frame, so music
 * time is the frame count times 0.125 s.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true)]

public class JobTests {
	SoundSystem music;

	public JobTests () {
		PlayerLoop.Clear();
		var	g = new GameObject();
		g.AddComponent<AudioSource>();
		music = g.AddComponent<SoundSystem>();
		music.Bpm = 120;
		music.Signature = new Vector2( 4, 4);
	}

	static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	/// <summary>
	/// Steps in 0.125 s frames, ceil(seconds / 0.125) of them: 0.625 gives 5 and 1.875 gives 15,
	/// with no rounding drift since 0.125 is exact in binary. Returns the last Frame's result,
	/// which is false once Application.Quit was called; 0 runs no frame and returns true.
	/// </summary>
	static bool Run( float seconds) {
		var	running = true;
		for ( float t = 0; t < seconds; t += 0.125f) {
			running = PlayerLoop.Frame( 0.125f);
		}
		return running;
	}

	/// <summary>
	/// L1 distance over the three axes must be under 0.01; actual becomes the failure message.
	/// </summary>
	static void Near( Vector3 expected, Vector3 actual) {
		Assert.True( Mathf.Abs( expected.x - actual.x) + Mathf.Abs( expected.y - actual.y) + Mathf.Abs( expected.z - actual.z) < 0.01f, actual.ToString());
	}

	[Fact]
	public void MusicClockGivesBarsBeatsAndRampsFromStartBar () {
		music.startFromBar = 2;
		// Five frames; the asserts place the clock a quarter bar past bar 2, which in 4/4 is beat
		// 1 of that bar.
		Run( 0.625f);
		Assert.Same( music, SoundSystem.getInstance());
		Assert.True( music.isPlaying);
		Assert.Equal( 2.25f, music.GetBar());
		// The pulse reads 1 on its beat and 0.5 a quarter beat off, with window 0.5.
		Assert.Equal( 1, music.GetBeat( 1, 0.5f));
		Assert.Equal( 0.5f, music.GetBeat( 1.25f, 0.5f));
		// A quarter bar into each one-bar window: the ramp up to bar 3 reads 0.25, the ramp down
		// from bar 2 reads 0.75.
		Assert.Equal( 0.25f, music.GetBarRampUp( 3, 1));
		Assert.Equal( 0.75f, music.GetBarRampDown( 2, 1));
	}

	[Fact]
	public void BeatZeroPulsesAroundTheDownbeat () {
		// 15 frames bring audio time to 1.875 s, a quarter beat before the 2 s downbeat; the pulse
		// reads 0.5 there, 1 a frame later, and 0 half a beat past it.
		Run( 1.875f);
		Assert.Equal( 0.5f, music.GetBeat( 0, 0.5f));
		Run( 0.125f);
		Assert.Equal( 1, music.GetBeat( 0, 0.5f));
		Run( 0.25f);
		Assert.Equal( 0, music.GetBeat( 0, 0.5f));
	}

	SetFields Fields( TransformBouncer bouncer) {
		var	setter = Add<SetFields>();
		setter.target = bouncer;
		setter.fieldOutputs = new[] { new FieldOutput { FieldName = "Ty", Beats = new[] { 3.0f, 1.0f }, Window = 0.5f, Mul = 2, Add = 1 } };
		setter.rampOutputs = new[] { new BarRampOutput { FieldName = "Tx", Bar = 1, Window = 1, Mul = 4 } };
		return setter;
	}

	[Fact]
	public void SetFieldsWritesBeatsAndRampsIntoFields () {
		var	bouncer = Add<TransformBouncer>();
		bouncer.target = bouncer.transform;
		Fields( bouncer);
		// Four frames put the clock on beat 1 at 0.5 s: Ty gets 1 × Mul 2 + Add 1 = 3, and the
		// ramp to bar 1 is a quarter done, 0.25 × 4 = 1 for Tx.
		Run( 0.5f);
		Assert.Equal( 3, bouncer.Ty);
		Assert.Equal( 1, bouncer.Tx);
	}

	[Fact]
	public void SetFieldsLeavesFieldsOutsideItsBars () {
		var	bouncer = Add<TransformBouncer>();
		bouncer.target = bouncer.transform;
		var	setter = Fields( bouncer);
		setter.startBar = 1;
		setter.endBar = 2;
		// Bar 0.25 is before startBar, so Ty keeps 0; at 2.5 s, beat 1 of bar 1, it gets 3; after
		// the reset at bar 2.25, half a second more in bar 2 leaves it 0.
		Run( 0.5f);
		Assert.Equal( 0, bouncer.Ty);
		Run( 2);
		Assert.Equal( 3, bouncer.Ty);
		Run( 2);
		bouncer.Ty = 0;
		Run( 0.5f);
		Assert.Equal( 0, bouncer.Ty);
	}

	[Fact]
	public void EnableOnBarShowsTargetFromEnableOnToDisableOn () {
		var	show = Add<EnableOnBar>();
		show.target = new GameObject();
		show.enableOn = 1;
		show.disableOn = 2;
		// The target starts active, so the first assert shows it switched off before bar 1; it is
		// on at 2 s, still on at exactly 4 s (bar 2), and off one frame later.
		Run( 1);
		Assert.False( show.target.activeSelf);
		Run( 1);
		Assert.True( show.target.activeSelf);
		Run( 2);
		Assert.True( show.target.activeSelf);
		Run( 0.125f);
		Assert.False( show.target.activeSelf);
	}

	[Fact]
	public void QuitOnBarHidesCursorAndQuitsAtTheBar () {
		Add<QuitOnBar>().bar = 1;
		// Fifteen frames stop at 1.875 s, before bar 1, so Frame still returns true; the sixteenth
		// reaches 2 s and returns false.
		Assert.True( Run( 1.875f));
		Assert.False( Cursor.visible);
		Assert.False( Run( 0.125f));
	}

	[Fact]
	public void MaterialSettersPushTheirFloats () {
		var	gooage = Add<GooageMaterialSetter>();
		var	sdf = Add<SDFMaterialSetter>();
		gooage.target = new Material();
		sdf.target = new Material();
		sdf.Direction = -0.5f;
		// GetFloat resolves the name through Shader.PropertyToID, the same IDs the setters store
		// under; _Direction reads -1 at bar 0.5 and 1 at bar 1.5.
		Run( 1);
		Assert.Equal( 0.41f, gooage.target.GetFloat( "_Size1"));
		Assert.Equal( -1, gooage.target.GetFloat( "_Direction"));
		Assert.Equal( -0.5f, sdf.target.GetFloat( "_DirectionSDF"));
		Run( 2);
		Assert.Equal( 1, gooage.target.GetFloat( "_Direction"));
	}

	/// <summary>
	/// One frame lets the script run Start and Update; called with no arguments, params gives an
	/// empty prefabCycle.
	/// </summary>
	Transform Duplicates( params GameObject[] prefabCycle) {
		var	duplicates = Add<addrotatedmultiduplicates>();
		duplicates.prefab = new GameObject();
		duplicates.prefabCycle = prefabCycle;
		duplicates.clones = 3;
		duplicates.spacing = Vector3.right;
		duplicates.axis = Vector3.up;
		duplicates.angle = 90;
		duplicates.sizeMod = 1;
		Run( 0.125f);
		return duplicates.transform;
	}

	[Fact]
	public void DuplicatesAreLaidOutAroundTheAxis () {
		var	duplicates = Duplicates();
		// Positions fit child i at i × spacing turned i × angle about up: (1,0,0) turned 90° is
		// (0,0,-1) left-handed. With spacing x 2, child 2 is (4,0,0) turned 180°, so (-4,0,0).
		Near( new Vector3( 0, 0, -1), duplicates.GetChild( 1).position);
		Near( new Vector3( 2, 2, 2), duplicates.GetChild( 2).localScale);
		duplicates.GetComponent<addrotatedmultiduplicates>().SetSpacingX( 2);
		Run( 0.125f);
		Near( new Vector3( -4, 0, 0), duplicates.GetChild( 2).position);
	}

	[Fact]
	public void PrefabCycleTakesPrefabsInTurn () {
		var	duplicates = Duplicates( new GameObject(), Add<TextMesh>().gameObject);
		// Children 0, 1 and 2 take cycle entries 0, 1, 0, and Instantiate copies the TextMesh onto
		// child 1 only.
		Assert.Null( duplicates.GetChild( 0).GetComponent<TextMesh>());
		Assert.NotNull( duplicates.GetChild( 1).GetComponent<TextMesh>());
		Assert.Null( duplicates.GetChild( 2).GetComponent<TextMesh>());
	}

	[Fact]
	public void DrivearoundFliesTheCameraAndReturnsToItsPose () {
		var	drive = Add<drivearound>();
		var	camera = drive.gameObject.AddComponent<Camera>();
		drive.pitchYawRoll = Mathf.PI / 2;
		drive.translate = 1;
		drive.fovAdjust = 5;
		// Over two frames the asserts fit W moving 1 unit a frame to z 2, and Plus adding 5 twice
		// to the 60° view. F toggles full screen only once, because GetKeyDown compares with the
		// previous frame's keys.
		Input.held.UnionWith( new[] { KeyCode.W, KeyCode.Plus, KeyCode.F });
		Run( 0.25f);
		Input.held.Clear();
		// RightArrow for one frame yaws a quarter turn, so right becomes (0,0,-1); the pushPitch
		// of -π/2 then pitches forward up to (0,1,0) without moving the camera.
		Input.held.Add( KeyCode.RightArrow);
		Run( 0.125f);
		Input.held.Clear();
		drive.pushPitch = -Mathf.PI / 2;
		Run( 0.125f);
		Near( new Vector3( 0, 0, 2), drive.transform.position);
		Near( new Vector3( 0, 0, -1), drive.transform.right);
		Near( new Vector3( 0, 1, 0), drive.transform.forward);
		Assert.Equal( 70, camera.fieldOfView);
		Assert.True( Screen.fullScreen);
	}

	[Fact]
	public void TextSetterWritesMessageIntoTargets () {
		var	text = Add<TextSetter>();
		text.message = "greetings";
		text.targets = new[] { Add<TextMesh>() };
		Run( 0.125f);
		Assert.Equal( "greetings", text.targets[ 0].text);
	}

	[Fact]
	public void BouncersOffsetPositionAndScale () {
		var	bouncer = Add<TransformBouncer>();
		var	rectBouncer = Add<RectTransformBouncer>();
		var	zoomer = Add<Zoomer>();
		bouncer.target = new GameObject().transform;
		bouncer.target.localPosition = Vector3.one;
		rectBouncer.target = new GameObject().AddComponent<RectTransform>();
		// After one frame, Tx 0.5 moves x from 1 to 1.5, Tz puts the RectTransform at z 0.5, and
		// Scale 0.5 turns the default scale 1 into 1.5.
		bouncer.Tx = rectBouncer.Tz = zoomer.Scale = 0.5f;
		Run( 0.125f);
		Near( new Vector3( 1.5f, 1, 1), bouncer.target.localPosition);
		Near( new Vector3( 0, 0, 0.5f), rectBouncer.target.localPosition);
		Near( new Vector3( 1.5f, 1.5f, 1.5f), zoomer.transform.localScale);
	}

	[Fact]
	public void OscillatorsFollowTheCosineOfTime () {
		var	rect = new GameObject().AddComponent<RectTransform>().gameObject;
		var	spin = rect.AddComponent<rotoble>();
		var	move = rect.AddComponent<wobble>();
		var	spin1 = Add<rotoble1>();
		spin.amplitude = new Vector3( 0, 0, 90);
		move.amplitude = Vector3.right;
		spin1.add = new Vector3( 0, 90, 0);
		// Time.time restarts at 0, so eight frames reach t = 1 and cos(π × 1) = -1. The z spin is
		// then -90°, turning right to (0,-1,0), and the wobble sits at -1 × amplitude. rotoble1
		// has only add set, a 90° yaw that points forward along +x.
		spin.frequency = move.frequency = spin1.frequency = Mathf.PI;
		Run( 1);
		Near( new Vector3( 0, -1, 0), rect.transform.right);
		Near( new Vector3( -1, 0, 0), rect.transform.localPosition);
		Near( Vector3.right, spin1.transform.forward);
		// Additive mode adds onto the current position: at t = 1.125, cos(1.125π) ≈ -0.92, so x
		// goes from -1 to about -1.92.
		move.additive = true;
		Run( 0.125f);
		Near( new Vector3( -1.92f, 0, 0), rect.transform.localPosition);
	}

	[Fact]
	public void WireframeIsOnForItsCameraOnly () {
		var	wire = Add<wireframeenabler>();
		var	camera = wire.gameObject.AddComponent<Camera>();
		// drewWireframe is captured between OnPreRender and OnPostRender, and GL.wireframe is
		// false after the frame, so the flag was on only while this camera rendered.
		wire.wireframe = true;
		Run( 0.125f);
		Assert.True( camera.drewWireframe);
		Assert.False( GL.wireframe);
		wire.wireframe = false;
		Run( 0.125f);
		Assert.False( camera.drewWireframe);
	}
}
