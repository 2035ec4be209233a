// Stand-in for the iTween plug-in: tweens of position, scale and shake over time, with delay, loops and oncomplete callbacks.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutQuad, easeInQuad, easeOutQuart, easeInQuart }
	public enum LoopType { none, loop, pingPong }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { }
	public static void ScaleTo(GameObject target, Hashtable args) { }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { }
	public static void ScaleBy(GameObject target, Hashtable args) { }
	public static void ShakePosition(GameObject target, Hashtable args) { }
}
