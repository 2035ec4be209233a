// Stand-in for UnityEngine's Random: the members the game's scripts use, with a seed the host and tests can fix.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random sRandom = new System.Random();

		internal static void InitState(int seed) { sRandom = new System.Random(seed); }

		// min inclusive, max exclusive; returns min when they are equal, and counts down from min when max is below it.
		public static int Range(int min, int max)
		{
			if (max < min) return max + 1 + sRandom.Next(min - max);
			return sRandom.Next(min, max);
		}

		// Both ends inclusive.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (sRandom.Next(0x1000001) / (float)0x1000000);
		}
	}
}
