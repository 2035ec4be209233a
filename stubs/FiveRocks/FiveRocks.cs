// Stand-in for the FiveRocks analytics SDK: it logs what it would report.
namespace FiveRocksUnity
{
	public static class FiveRocks
	{
		public static void SetUserLevel(int level)
		{
			UnityEngine.Debug.Log("FiveRocks: user level " + level);
		}
	}
}
