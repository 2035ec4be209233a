/*
 * Forwards MonsterInterface animation calls to a tk2dSpriteAnimator. Dying plays
 * "Mob2_Custom_Die", the other fixed states all play "Mob2_Idle", and playCustom plays any clip
 * the caller names.
 */
using System;
using UnityEngine;

public class MonsterFlyMan : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 300;
    public float fireDelay = 2f;


    public MonsterFlyMan(tk2dSpriteAnimator s)
    {
        sprite = s;

    }



    public void playIdle()
    {
        sprite.Play("Mob2_Idle");
    }


    public void playShoot()
    {
        sprite.Play("Mob2_Idle");
    }


    public void playRun()
    {
        sprite.Play("Mob2_Idle");
    }


    public void playDie()
    {
        sprite.Play("Mob2_Custom_Die");
    }


    public void playJump()
    {
        sprite.Play("Mob2_Idle");
    }
    

	public void playCustom(string name) 
	{
		// An empty name is ignored and the current clip keeps playing; a null name throws.
		if (name.Equals(string.Empty)) 
		{
			return;
		}
		sprite.Play(name);
	}


	
}
