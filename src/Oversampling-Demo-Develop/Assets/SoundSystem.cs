/*
 * Serves as the music clock: the instance registered in Awake turns AudioSource playback time into
 * bars and beats, using Bpm and the beats per bar in Signature.x. Callers rely on Awake having run
 * and on Start having fetched the AudioSource. Update jumps playback forward so it never sits
 * before startFromBar.
 */
using UnityEngine;

public class SoundSystem : MonoBehaviour {
	public	float		Bpm;
	public	Vector2		Signature;

	public	double		startFromBar;

	private AudioSource	m_audioSource;

	private static SoundSystem	m_instance;

	public bool isPlaying { get { return m_audioSource.isPlaying; } }

	private double fraction( double source) {
		return source - System.Math.Floor( source);
	}

	public float GetBeat( float beat, float window) {
		// measure is the position within the current bar, in beats. At 120 Bpm, 4 beats and 5.5 s,
		// a bar lasts 2 s, so 2.75 bars gives a fraction of 0.75 and a measure of 3.
		var	measure = fraction( (m_audioSource.time / this.BarLength)) * Signature.x;
		float	distClamped;

		// hack because doing 1.0 produced a wonky answer. instead we move the song forward by a beat
		if ( beat != 0.0f) {
			distClamped = Mathf.Abs( Mathf.Clamp( (float)measure - beat, -window, window) / window);
		} else {
			measure = fraction( (m_audioSource.time + this.BeatLength) / this.BarLength) * Signature.x;
			distClamped = Mathf.Abs( Mathf.Clamp( (float)measure - beat - 1.0f, -window, window) / window);
		}

		// Returns 1 exactly on the beat and falls linearly to 0 at window beats away.
		return 1.0f - distClamped;
	}

	public float GetBar() {
		return (float)(m_audioSource.time / this.BarLength);
	}

	public float GetBarRampUp( float bar, float window) {
		return Mathf.Clamp( this.GetBar() - bar, -window, 0.0f) / window + 1.0f;
	}

	public float GetBarRampDown( float bar, float window) {
		return 1.0f - Mathf.Clamp( this.GetBar() - bar, 0.0f, window) / window;
	}

	double BeatLength {
		get {
			return 60.0f / this.Bpm;
		}
	}

	double BarLength {
		get {
			return this.BeatLength * Signature.x;
		}
	}

	public static SoundSystem getInstance() {
		return m_instance;
	}

	void Awake () {
		m_instance = this;
	}

	void Start () {
		m_audioSource = GetComponent<AudioSource>();
	}
	
	void Update () {
		if ( m_audioSource.time < this.startFromBar * this.BarLength) {
			m_audioSource.time = (float)(this.startFromBar * this.BarLength);
		}
	}
}
