// Stand-in for the Unity engine: Transform and RectTransform.
using System.Linq;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3		localPosition;
		public Quaternion	localRotation = Quaternion.identity;
		public Vector3		localScale = Vector3.one;

		public Transform parent { get; internal set; }

		public Vector3 position {
			get => TransformPoint( Vector3.zero);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint( value);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse( parent.rotation) * value;
		}

		public Vector3 localEulerAngles {
			set => localRotation = Quaternion.Euler( value);
		}

		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		/// <summary>
		/// Index counts child transforms in the order they were added to the scene, not in the
		/// order they were parented as Unity's sibling order does.
		/// </summary>
		public Transform GetChild( int index) => PlayerLoop.scene.OfType<Transform>().Where( t => t.parent == this).ElementAt( index);

		Vector3 TransformPoint( Vector3 p) {
			var	q = localPosition + localRotation * Vector3.Scale( localScale, p);
			return parent == null ? q : parent.TransformPoint( q);
		}

		Vector3 InverseTransformPoint( Vector3 p) {
			var	q = Quaternion.Inverse( localRotation) * (( parent == null ? p : parent.InverseTransformPoint( p)) - localPosition);
			return new Vector3( q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		public void SetParent( Transform p) {
			var	pos = position;
			var	rot = rotation;
			parent = p;
			position = pos;
			rotation = rot;
		}

		public void Translate( Vector3 translation) {
			position = position + rotation * translation;
		}

		public void Rotate( Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler( eulers);
		}

		public void RotateAround( Vector3 point, Vector3 axis, float angle) {
			var	q = Quaternion.AngleAxis( angle, axis);
			position = point + q * ( position - point);
			rotation = q * rotation;
		}
	}

	public class RectTransform : Transform {
	}
}
