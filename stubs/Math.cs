// Stand-in for the game engine's math, time, randomness and log, with the math done by System.Numerics.
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 numerics => new(x, y, z);

		public static Vector3 zero => default;
		public static Vector3 forward => new(0, 0, 1);
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.numerics + b.numerics);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.numerics - b.numerics);
		public static Vector3 operator *(Vector3 a, float d) => new(a.numerics * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static bool operator ==(Vector3 a, Vector3 b) => (a.numerics - b.numerics).LengthSquared() < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		/// <summary>
		/// Equals uses the approximate == here, unlike Unity, whose Equals compares the components
		/// exactly. xUnit's Assert.Equal on these vectors goes through it.
		/// </summary>
		public override bool Equals(object other) => other is Vector3 v && this == v;
		public override int GetHashCode() => numerics.GetHashCode();
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";

		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.numerics, b.numerics);
	}

	public struct Quaternion {
		N.Quaternion value;
		public static Quaternion identity => new() { value = N.Quaternion.Identity };

		/// <summary>The rotation that turns the forward axis (+z) to forward, keeping up as near as it can.</summary>
		public static Quaternion LookRotation(Vector3 forward) {
			if (forward == Vector3.zero) return identity;
			var f = N.Vector3.Normalize(forward.numerics);
			var right = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
			var up = N.Vector3.Cross(f, right);
			return new() { value = N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)) };
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new() { value = N.Quaternion.Slerp(a.value, b.value, System.Math.Clamp(t, 0, 1)) };
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => new(N.Vector3.Transform(point.numerics, rotation.value));
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Random {
		static readonly System.Random random = new();
		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}
}
