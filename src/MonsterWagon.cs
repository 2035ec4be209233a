/*
 * Maps MonsterInterface calls onto a tk2d animator for a wagon holding hp 650 and fireDelay 1.5;
 * all five named states play MobWagon_idle, and playCustom skips empty names.
 */
using UnityEngine;

public class MonsterWagon : MonsterInterface {
	
	private tk2dSpriteAnimator sprite;
	public int hp = 650;
	public float fireDelay = 1.5f;
	
	public MonsterWagon(tk2dSpriteAnimator s)
	{
		sprite = s;
	}
	public void playIdle()
	{
		sprite.Play("MobWagon_idle");
	}
	public void playShoot()
	{
		sprite.Play("MobWagon_idle");
	}
	public void playRun()
	{
		sprite.Play("MobWagon_idle");
	}
	public void playDie()
	{
		sprite.Play("MobWagon_idle");
	}
	public void playJump()
	{
		sprite.Play("MobWagon_idle");
	}
	
	public void playCustom(string name)
	{
		if(name.Equals(string.Empty)) return;
		sprite.Play(name);
	}
}
