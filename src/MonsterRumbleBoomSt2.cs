/*
 * Wraps a tk2dAnimatedSprite in which all five fixed MonsterInterface states, death included, play
 * "Mob_Rumble", so only playCustom can switch to another clip.
 */
using System;
using UnityEngine;

public class MonsterRumbleBoomSt2 : MonsterInterface
{
    tk2dAnimatedSprite sprite;
    public int hp = 25;
    public float fireDelay = 2f;


    public MonsterRumbleBoomSt2(tk2dAnimatedSprite s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("Mob_Rumble");
    }


    public void playShoot()
    {
        sprite.Play("Mob_Rumble");
    }


    public void playRun()
    {
        sprite.Play("Mob_Rumble");
    }


    public void playDie()
    {
        sprite.Play("Mob_Rumble");
    }


    public void playJump()
    {
        sprite.Play("Mob_Rumble");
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
