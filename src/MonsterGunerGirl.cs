/*
 * Maps MonsterInterface animation calls onto the "Mob3_" clips of a tk2dSpriteAnimator. Idle,
 * shoot, run and die each have their own clip, and jump reuses "Mob3_Idle".
 */
using System;
using UnityEngine;

public class MonsterGunerGirl : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 150;
    public float fireDelay = 1f;
   


    public MonsterGunerGirl(tk2dSpriteAnimator s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("Mob3_Idle");
    }


    public void playShoot()
    {
        sprite.Play("Mob3_Shot");
    }


    public void playRun()
    {
        sprite.Play("Mob3_Run");
    }


    public void playDie()
    {
        sprite.Play("Mob3_Die");
    }


    public void playJump()
    {
        sprite.Play("Mob3_Idle");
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
