/*
 * Maps MonsterInterface calls onto a tk2dSpriteAnimator where only run has its own clip,
 * MobBoss_run. Idle, shoot, die and jump all play MobBoss_idle, and playCustom skips an empty
 * name.
 */
using System;
using UnityEngine;

public class MonsterBossMop : MonsterInterface {
	private tk2dSpriteAnimator sprite;

	public int hp = 100;
	
	public float fireDelay = 2.0f;
	public MonsterBossMop(tk2dSpriteAnimator s)
	{
		sprite = s;
	}
	public void playIdle()
	{
		sprite.Play("MobBoss_idle");
		
	}
	
	public void playShoot()
	{
		sprite.Play("MobBoss_idle");
	}
	
	public void playRun()
	{
		sprite.Play("MobBoss_run");
	}
	
	public void playDie()
	{
		sprite.Play("MobBoss_idle");
	}
	public void playJump()
	{
		sprite.Play("MobBoss_idle");
	}	

	public void playCustom(string name)
	{
		if(name.Equals(string.Empty))
		{
			return;
		}
		sprite.Play(name);
	}
		
}
