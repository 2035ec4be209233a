// Scene builder of scRanking_N, the lobby: the lobby's own objects, then each panel group in a file of its own (ScRanking_N.*.cs).
using UnityEngine;
using static SceneKit;

static partial class ScRanking_N
{
	public static void Build()
	{
		GameObject root = Obj("UI Root");
		Lobby(root);
		Shop(root);
		Inventory(root);
		Characters(root);
		Friends(root);
		StageSelect(root);
	}

	// Each panel group may find the objects of the groups built before it, and set their fields.
	static partial void Lobby(GameObject root);
	static partial void Shop(GameObject root);
	static partial void Inventory(GameObject root);
	static partial void Characters(GameObject root);
	static partial void Friends(GameObject root);
	static partial void StageSelect(GameObject root);
}
