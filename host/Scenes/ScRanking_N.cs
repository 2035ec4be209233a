// Scene builder of scRanking_N, the lobby.
using UnityEngine;
using static SceneKit;

static class ScRanking_N
{
	public static void Build()
	{
		Obj("UI Root");
	}
}
