// Stand-in for UnityEngine's Mathf: the members the game's scripts use.
namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = 3.14159274F;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = 0.0174532924F;

		public static float Tan(float f) { return (float)System.Math.Tan(f); }
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
		public static float Acos(float f) { return (float)System.Math.Acos(f); }
		public static float Pow(float f, float p) { return (float)System.Math.Pow(f, p); }
		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
		public static float Abs(float f) { return (float)System.Math.Abs(f); }
		public static int Min(int a, int b) { return a < b ? a : b; }
	}
}
