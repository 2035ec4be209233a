/*
 * Maps MonsterInterface animation calls, plus playLeftJump, onto the "MidBoss_" clips of a
 * tk2dAnimatedSprite. Shoot plays "MidBoss_attack_1", run shares the idle clip, and both jump
 * methods play "MidBoss_jump".
 */
using System;
using UnityEngine;

public class MonsterSt2MidBoss : MonsterInterface
{
    tk2dAnimatedSprite sprite;
    public int hp = 2500;
    public float fireDelay = 2f;

  
    public MonsterSt2MidBoss(tk2dAnimatedSprite s)
    {
        sprite = s;
     
    }



    public void playIdle()
    {
        sprite.Play("MidBoss_idle");
    }


    public void playShoot()
    {
        sprite.Play("MidBoss_attack_1");
    }


    public void playRun()
    {
        sprite.Play("MidBoss_idle");
    }


    public void playDie()
    {
        sprite.Play("MidBoss_die");
    }


    public void playJump()
    {
        sprite.Play("MidBoss_jump");
    }


    public void playLeftJump()
    {
        sprite.Play("MidBoss_jump");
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
