// Scene builder of scPlayerRyn.
using UnityEngine;
using static SceneKit;

static class ScPlayerRyn
{
	public static void Build()
	{
	}
}
