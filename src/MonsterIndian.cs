/*
 * Maps MonsterInterface animation calls onto the "Mob2_" clips of a tk2dSpriteAnimator. Shoot, die
 * and jump have their own clips, and run shares "Mob2_idle" with idle.
 */
using System;
using UnityEngine;

public class MonsterIndian : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 60;
    public float fireDelay = 3f;
   


    public MonsterIndian(tk2dSpriteAnimator s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("Mob2_idle");
    }


    public void playShoot()
    {
        sprite.Play("Mob2_shoot");
    }


    public void playRun()
    {
        sprite.Play("Mob2_idle");
    }


    public void playDie()
    {
        sprite.Play("Mob2_die");
    }


    public void playJump()
    {
        sprite.Play("Mob2_jump");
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
