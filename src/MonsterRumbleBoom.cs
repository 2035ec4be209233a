/*
 * Maps MonsterInterface animation calls onto a tk2dSpriteAnimator. Die plays "MobRumble_die" and
 * the other four fixed states all play "MobRumble_idle", so only death and playCustom change the
 * clip.
 */
using System;
using UnityEngine;

public class MonsterRumbleBoom : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 25;
    public float fireDelay = 2f;

  
    public MonsterRumbleBoom(tk2dSpriteAnimator s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("MobRumble_idle");
    }


    public void playShoot()
    {
        sprite.Play("MobRumble_idle");
    }


    public void playRun()
    {
        sprite.Play("MobRumble_idle");
    }


    public void playDie()
    {
        sprite.Play("MobRumble_die");
    }


    public void playJump()
    {
        sprite.Play("MobRumble_idle");
    }


	public void playCustom(string name) 
	{
		// An empty name changes nothing, and a null name throws.
		if (name.Equals(string.Empty)) 
		{
			return;
		}
		sprite.Play(name);
	}

}
