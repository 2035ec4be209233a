/*
 * Start overwrites the first Vallue entry with a fixed multi-line message.
 */
using UnityEngine;

public class TalkBossMopMessage : MonoBehaviour {
    public string[] Vallue = new string[1];
	// Use this for initialization
	void Start () {

        Vallue[0] = "\n  不会原谅\n  这家伙！\n  坚决不会!/0.05";
	}	
}
