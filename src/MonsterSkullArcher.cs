/*
 * Maps MonsterInterface animation calls onto the "Mop01_" clips of a tk2dSpriteAnimator, giving
 * idle, shoot, run, die and jump each their own clip.
 */
using System;
using UnityEngine;

public class MonsterSkullArcher : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 125;
    public float fireDelay = 2f;
   


    public MonsterSkullArcher(tk2dSpriteAnimator s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("Mop01_Idle");
    }


    public void playShoot()
    {
        sprite.Play("Mop01_Shot");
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
		// An empty name returns before Play and keeps the current clip; a null name throws.
		if (name.Equals(string.Empty)) 
		{
			return;
		}
		sprite.Play(name);
	}	
}
