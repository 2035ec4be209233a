/*
 * Maps MonsterInterface animation calls onto the "MobRiderIndian_" clips of a tk2dSpriteAnimator.
 * Shoot and die get their own clips, and idle, run and jump all play "MobRiderIndian_idle".
 */
using System;
using UnityEngine;

public class MonsterRiderIndian : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 60;
    public float fireDelay = 2f;
   


    public MonsterRiderIndian(tk2dSpriteAnimator s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("MobRiderIndian_idle");
    }


    public void playShoot()
    {
        sprite.Play("MobRiderIndian_shot");
    }


    public void playRun()
    {
        sprite.Play("MobRiderIndian_idle");
    }


    public void playDie()
    {
        sprite.Play("MobRiderIndian_die");
    }


    public void playJump()
    {
        sprite.Play("MobRiderIndian_idle");
    }


	public void playCustom(string name) 
	{
		// An empty name returns before Play and keeps the current clip; a null name throws.
		if (name.Equals(string.Empty)) 
		{
			return;
		}
		sprite.Play(name);
	}	
}
