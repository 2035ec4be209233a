// Scene builder of scStage01.
using UnityEngine;
using static SceneKit;

static class ScStage01
{
	public static void Build()
	{
	}
}
