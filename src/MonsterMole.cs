/*
 * Maps MonsterInterface animation calls onto the "Mob5_" clips of a tk2dSpriteAnimator. Idle,
 * shoot, run and die each have a clip, and jump reuses "Mob5_idle".
 */
using System;
using UnityEngine;

public class MonsterMole : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 160;
    public float fireDelay = 5f;


    public MonsterMole(tk2dSpriteAnimator s)
    {
        sprite = s;

    }



    public void playIdle()
    {
        sprite.Play("Mob5_idle");
    }


    public void playShoot()
    {
        sprite.Play("Mob5_shot");
    }


    public void playRun()
    {
        sprite.Play("Mob5_run");
    }


    public void playDie()
    {
        sprite.Play("Mob5_die");
    }


    public void playJump()
    {
        sprite.Play("Mob5_idle");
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
