/*
 * Maps MonsterInterface animation calls onto the "MopRunner1_" clips of a tk2dAnimatedSprite.
 * Shoot and die have their own clips, while idle, run and jump all play "MopRunner1_idle".
 */
using System;
using UnityEngine;

public class MonsterNinjaRunner : MonsterInterface
{
    tk2dAnimatedSprite sprite;
    public int hp = 70;
    public float fireDelay = 2f;


    public MonsterNinjaRunner(tk2dAnimatedSprite s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("MopRunner1_idle");
    }


    public void playShoot()
    {
        sprite.Play("MopRunner1_shot");
    }


    public void playRun()
    {
        sprite.Play("MopRunner1_idle");
    }


    public void playDie()
    {
        sprite.Play("MopRunner1_die");
    }


    public void playJump()
    {
        sprite.Play("MopRunner1_idle");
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
