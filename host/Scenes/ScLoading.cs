// Scene builder of scLoading.
using UnityEngine;
using static SceneKit;

static class ScLoading
{
	public static void Build()
	{
	}
}
