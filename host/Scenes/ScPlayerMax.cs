// Scene builder of scPlayerMax.
using UnityEngine;
using static SceneKit;

static class ScPlayerMax
{
	public static void Build()
	{
	}
}
