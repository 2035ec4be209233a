// Scene builder of scStage03.
using UnityEngine;
using static SceneKit;

static class ScStage03
{
	public static void Build()
	{
	}
}
