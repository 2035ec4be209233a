/*
 * Maps MonsterInterface animation calls onto the "Mop01_" clips of a tk2dSpriteAnimator, each
 * state with its own clip. Idle plays "Mop01_Run2" rather than a separate idle clip.
 */
using System;
using UnityEngine;

public class MonsterSkull : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 50;
    public float fireDelay = 1f;
   


    public MonsterSkull(tk2dSpriteAnimator s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("Mop01_Run2");
    }


    public void playShoot()
    {
        sprite.Play("Mop01_Att");
    }


    public void playRun()
    {
        sprite.Play("Mop01_Run");
    }


    public void playDie()
    {
        sprite.Play("Mop01_Die");
    }


    public void playJump()
    {
        sprite.Play("Mop01_Jump");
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
