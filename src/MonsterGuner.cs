/*
 * Maps MonsterInterface animation calls onto the "Mob_" clips of a tk2dSpriteAnimator. Run and die
 * have their own clips, while idle, shoot and jump all play "Mob_idle".
 */
using System;
using UnityEngine;

public class MonsterGuner : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 20;
    public float fireDelay = 1f;
   

    public MonsterGuner(tk2dSpriteAnimator s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("Mob_idle");
    }


    public void playShoot()
    {
        sprite.Play("Mob_idle");
    }


    public void playRun()
    {
        sprite.Play("Mob_run");
    }


    public void playDie()
    {
        sprite.Play("Mob_die");
    }


    public void playJump()
    {
        sprite.Play("Mob_idle");
    }


	public void playCustom(string name) 
	{
		// An empty name returns without changing the clip, and a null name throws.
		if (name.Equals(string.Empty)) 
		{
			return;
		}
		sprite.Play(name);
	}	
}
