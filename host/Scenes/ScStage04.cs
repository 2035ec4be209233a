// Scene builder of scStage04.
using UnityEngine;
using static SceneKit;

static class ScStage04
{
	public static void Build()
	{
	}
}
