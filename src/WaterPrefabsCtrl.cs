/*
 * Holds tk2dSprite references set in the Inspector and has no logic.
 */
using UnityEngine;

public class WaterPrefabsCtrl : MonoBehaviour {
	public tk2dSprite[] spritePrefabs;
}
