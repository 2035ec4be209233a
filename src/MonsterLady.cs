/*
 * Maps MonsterInterface animation calls onto a tk2dSpriteAnimator. Idle and run both play
 * "Mob4_walk", die plays "Mob4_die", and shoot and jump leave the current clip as it is.
 */
using System;
using UnityEngine;

public class MonsterLady : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 150;
    /// <summary>
    /// It has no initializer, so it starts at 0f.
    /// </summary>
    public float fireDelay;


    public MonsterLady(tk2dSpriteAnimator s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("Mob4_walk");
    }


    public void playShoot()
    {
    }


    public void playRun()
    {
        sprite.Play("Mob4_walk");
    }


    public void playDie()
    {
        sprite.Play("Mob4_die");
    }


    public void playJump()
    {
    }


	public void playCustom(string name) 
	{
		// An empty name is ignored, and a null name throws.
		if (name.Equals(string.Empty)) 
		{
			return;
		}
		sprite.Play(name);
	}
}
