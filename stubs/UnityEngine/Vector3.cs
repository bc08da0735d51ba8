// Stand-in for the Unity engine: Vector3, Vector2 and Mathf.
namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3( float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3( 0, 0, 0);
		public static Vector3 one => new Vector3( 1, 1, 1);
		public static Vector3 up => new Vector3( 0, 1, 0);
		public static Vector3 left => new Vector3( -1, 0, 0);
		public static Vector3 right => new Vector3( 1, 0, 0);
		public static Vector3 forward => new Vector3( 0, 0, 1);
		public static Vector3 back => new Vector3( 0, 0, -1);

		internal float magnitude => (float)System.Math.Sqrt( x * x + y * y + z * z);

		public static Vector3 operator +( Vector3 a, Vector3 b) => new Vector3( a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -( Vector3 a, Vector3 b) => new Vector3( a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *( Vector3 a, float d) => new Vector3( a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *( float d, Vector3 a) => a * d;

		internal static Vector3 Scale( Vector3 a, Vector3 b) => new Vector3( a.x * b.x, a.y * b.y, a.z * b.z);

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector2 {
		public float x, y;

		public Vector2( float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public static class Mathf {
		public const float PI = (float)System.Math.PI;
		public const float Rad2Deg = 180 / PI;
		public const float Deg2Rad = PI / 180;

		public static float Cos( float f) => (float)System.Math.Cos( f);
		public static float Abs( float f) => System.Math.Abs( f);
		public static float Floor( float f) => (float)System.Math.Floor( f);
		/// <summary>
		/// Math.Clamp throws ArgumentException when min exceeds max, while Unity's Mathf.Clamp
		/// returns a value without throwing.
		/// </summary>
		public static float Clamp( float value, float min, float max) => System.Math.Clamp( value, min, max);
		public static float Max( float a, float b) => System.Math.Max( a, b);
	}
}
