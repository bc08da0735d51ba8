// Stand-in for the Unity engine: Object, GameObject, Component, MonoBehaviour.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Only the original's own components are copied, each by a shallow MemberwiseClone, and
		/// its children are not; Unity's Instantiate clones the whole hierarchy.
		/// </summary>
		public static GameObject Instantiate( GameObject original, Vector3 position, Quaternion rotation) {
			var	g = new GameObject();
			foreach ( var c in original.components) {
				g.Add( (Component)c.MemberwiseClone());
			}
			g.transform.parent = null;
			g.transform.position = position;
			g.transform.rotation = rotation;
			g.SetActive( original.activeSelf);
			return g;
		}
	}

	public class GameObject : Object {
		internal List<Component>	components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject () {
			AddComponent<Transform>();
		}

		public void SetActive( bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)Add( new T());
		}

		internal Component Add( Component c) {
			c.gameObject = this;
			if ( c is Transform t) {
				components.Remove( transform);
				transform = t;
			}
			components.Add( c);
			PlayerLoop.Add( c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal bool	started;
	}
}
