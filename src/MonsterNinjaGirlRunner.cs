/*
 * Maps MonsterInterface animation calls onto the "MopRunner2_" clips of a tk2dAnimatedSprite.
 * Shoot and die have their own clips, while idle, run and jump all play "MopRunner2_idle".
 */
using System;
using UnityEngine;

public class MonsterNinjaGirlRunner : MonsterInterface
{
    tk2dAnimatedSprite sprite;
    public int hp = 200;
    public float fireDelay = 2f;


    public MonsterNinjaGirlRunner(tk2dAnimatedSprite s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("MopRunner2_idle");
    }


    public void playShoot()
    {
        sprite.Play("MopRunner2_shot");
    }


    public void playRun()
    {
        sprite.Play("MopRunner2_idle");
    }


    public void playDie()
    {
        sprite.Play("MopRunner2_die");
    }


    public void playJump()
    {
        sprite.Play("MopRunner2_idle");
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
