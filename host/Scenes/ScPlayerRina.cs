// Scene builder of scPlayerRina.
using UnityEngine;
using static SceneKit;

static class ScPlayerRina
{
	public static void Build()
	{
	}
}
