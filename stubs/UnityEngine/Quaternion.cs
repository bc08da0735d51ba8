// Stand-in for the Unity engine: Quaternion, left-handed as in Unity.
namespace UnityEngine {
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion( float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion( 0, 0, 0, 1);

		public static Quaternion AngleAxis( float angle, Vector3 axis) {
			float	m = axis.magnitude;
			if ( m == 0) {
				return identity;
			}
			float	h = angle * Mathf.Deg2Rad / 2;
			float	s = (float)System.Math.Sin( h) / m;
			return new Quaternion( axis.x * s, axis.y * s, axis.z * s, Mathf.Cos( h));
		}

		public static Quaternion Euler( Vector3 euler) => AngleAxis( euler.y, Vector3.up) * AngleAxis( euler.x, Vector3.right) * AngleAxis( euler.z, Vector3.forward);

		public static Quaternion Inverse( Quaternion q) => new Quaternion( -q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *( Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *( Quaternion q, Vector3 v) {
			var	r = q * new Quaternion( v.x, v.y, v.z, 0) * Inverse( q);
			return new Vector3( r.x, r.y, r.z);
		}
	}
}
