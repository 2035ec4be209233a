/*
 * Maps MonsterInterface animation calls onto the "MobRider_" clips of a tk2dSpriteAnimator. Shoot
 * and die get their own clips, and idle, run and jump all play "MobRider_idle".
 */
using System;
using UnityEngine;

public class MonsterRiderGuner : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 20;
    public float fireDelay = 1f;
   


    public MonsterRiderGuner(tk2dSpriteAnimator s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("MobRider_idle");
    }


    public void playShoot()
    {
        sprite.Play("MobRider_shot");
    }


    public void playRun()
    {
        sprite.Play("MobRider_idle");
    }


    public void playDie()
    {
        sprite.Play("MobRider_die");
    }


    public void playJump()
    {
        sprite.Play("MobRider_idle");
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
