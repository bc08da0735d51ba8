// Stand-in for the Unity engine: the components, static services and attributes that the scripts use.
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Component {
		public float	fieldOfView = 60;
		public bool		drewWireframe;
	}

	/// <summary>
	/// Here isPlaying is a writable field that starts true and time moves only in PlayerLoop.Frame;
	/// in Unity isPlaying is read-only and a new AudioSource with no clip plays nothing.
	/// </summary>
	public class AudioSource : Component {
		public float	time;
		public bool		isPlaying = true;
	}

	public class TextMesh : Component {
		public string	text;
	}

	public class Material {
		readonly Dictionary<int, float>	floats = new Dictionary<int, float>();

		public void SetFloat( int nameID, float value) {
			floats[ nameID] = value;
		}

		public float GetFloat( string name) => floats.GetValueOrDefault( Shader.PropertyToID( name));
	}

	public static class Shader {
		static readonly Dictionary<string, int>	ids = new Dictionary<string, int>();

		public static int PropertyToID( string name) {
			if ( !ids.TryGetValue( name, out var id)) {
				ids[ name] = id = ids.Count;
			}
			return id;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Q, E, W, A, S, D, Plus, Minus, F }

	public static class Input {
		public static readonly HashSet<KeyCode>	held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode>	heldBefore = new HashSet<KeyCode>();

		public static bool anyKey => held.Count > 0;

		public static bool GetKey( KeyCode key) => held.Contains( key);

		public static bool GetKeyDown( KeyCode key) => held.Contains( key) && !heldBefore.Contains( key);
	}

	public static class Screen {
		public static bool	fullScreen;
	}

	public static class Cursor {
		public static bool	visible = true;
	}

	public static class Application {
		internal static bool	quit;

		public static void Quit() {
			quit = true;
		}
	}

	public static class GL {
		public static bool	wireframe;
	}

	public class HeaderAttribute : System.Attribute {
		public HeaderAttribute( string header) {
		}
	}

	public class TextAreaAttribute : System.Attribute {
		public TextAreaAttribute( int minLines, int maxLines) {
		}
	}
}
