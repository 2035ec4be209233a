/*
 * Maps MonsterInterface animation calls onto the "Mob1_" clips of a tk2dSpriteAnimator. Each state
 * has its own clip, with jump playing "Mob1_Flyidle".
 */
using System;
using UnityEngine;

public class MonsterSpider : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 600;
    public float fireDelay = 2f;
    public MonsterSpider(tk2dSpriteAnimator s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("Mob1_Idle");
    }


    public void playShoot()
    {
        sprite.Play("Mob1_Shot");
    }


    public void playRun()
    {
        sprite.Play("Mob1_Run");
    }


    public void playDie()
    {
        sprite.Play("Mob1_Die");
    }


    public void playJump()
    {
        sprite.Play("Mob1_Flyidle");
    }


	public void playCustom(string name) 
	{
		// An empty name leaves the current clip playing, and a null name throws.
		if (name.Equals(string.Empty)) 
		{
			return;
		}
		sprite.Play(name);
	}

}
