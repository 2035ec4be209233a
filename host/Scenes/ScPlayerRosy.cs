// Scene builder of scPlayerRosy.
using UnityEngine;
using static SceneKit;

static class ScPlayerRosy
{
	public static void Build()
	{
	}
}
