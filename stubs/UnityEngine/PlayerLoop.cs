// Stand-in for the Unity engine: the player loop that sends the scripts their messages, and a stand-in renderer.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class PlayerLoop {
		internal static readonly List<Component>	scene = new List<Component>();

		internal static void Add( Component c) {
			scene.Add( c);
			if ( c is MonoBehaviour b) {
				b.started = false;
				foreach ( var f in c.GetType().GetFields().Where( f => f.FieldType.IsArray && f.GetValue( c) == null)) {
					f.SetValue( c, System.Array.CreateInstance( f.FieldType.GetElementType(), 0));
				}
				Send( c, "Awake");
			}
		}

		static void Send( Component c, string message) {
			c.GetType().GetMethod( message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke( c, null);
		}

		public static bool Frame( float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach ( var a in scene.OfType<AudioSource>().Where( a => a.isPlaying)) {
				a.time += deltaTime;
			}

			var	live = scene.OfType<MonoBehaviour>().Where( b => b.gameObject.activeInHierarchy).ToList();
			foreach ( var b in live.Where( b => !b.started)) {
				b.started = true;
				Send( b, "Start");
			}
			live.ForEach( b => Send( b, "Update"));
			Input.heldBefore.Clear();
			Input.heldBefore.UnionWith( Input.held);

			foreach ( var camera in scene.OfType<Camera>().Where( c => c.gameObject.activeInHierarchy).ToList()) {
				var	behaviours = camera.gameObject.components.OfType<MonoBehaviour>().ToList();
				behaviours.ForEach( b => Send( b, "OnPreRender"));
				// Nothing is drawn; the camera only records whether GL.wireframe was on between
				// its OnPreRender and OnPostRender messages, unlike Unity, which renders.
				camera.drewWireframe = GL.wireframe;
				behaviours.ForEach( b => Send( b, "OnPostRender"));
			}
			return !Application.quit;
		}

		public static void Clear() {
			scene.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
			Input.held.Clear();
			Input.heldBefore.Clear();
			Screen.fullScreen = false;
			Cursor.visible = true;
			GL.wireframe = false;
			Application.quit = false;
		}
	}
}
