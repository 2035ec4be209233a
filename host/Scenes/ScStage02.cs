// Scene builder of scStage02.
using UnityEngine;
using static SceneKit;

static class ScStage02
{
	public static void Build()
	{
	}
}
