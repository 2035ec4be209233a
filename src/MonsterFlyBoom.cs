/*
 * Maps this monster's MonsterInterface animation calls onto one tk2dSpriteAnimator. All five fixed
 * states, dying included, play the same "Mob4_Idle" clip, so only playCustom can show anything
 * else.
 */
using System;
using UnityEngine;

public class MonsterFlyBoom : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 2;
    public float fireDelay = 2f;


    public MonsterFlyBoom(tk2dSpriteAnimator s)
    {
        sprite = s;

    }



    public void playIdle()
    {
        sprite.Play("Mob4_Idle");
    }


    public void playShoot()
    {
        sprite.Play("Mob4_Idle");
    }


    public void playRun()
    {
        sprite.Play("Mob4_Idle");
    }


    public void playDie()
    {
        sprite.Play("Mob4_Idle");
    }


    public void playJump()
    {
        sprite.Play("Mob4_Idle");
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
