/*
 * Maps MonsterInterface calls onto Mop4 clips of a tk2dAnimatedSprite, with a separate clip for
 * each of idle, shot, run, die and jump. playCustom plays any non-empty clip name.
 */
using UnityEngine;

public class MonsterCatFish : MonsterInterface {
	private tk2dAnimatedSprite sprite;

	public int hp = 150;
	
	public float fireDelay = 2.0f;
	public MonsterCatFish(tk2dAnimatedSprite s)
	{
		sprite = s;
	}
	public void playIdle()
	{
		sprite.Play("Mop4_idle");
	}
	

	public void playShoot()
	{
		sprite.Play("Mop4_shot");
	}
	
	public void playRun()
	{
		sprite.Play("Mop4_run");
	}
	
	public void playDie()
	{
		sprite.Play("Mop4_die");
	}

	public void playJump()
	{
		sprite.Play("Mop4_jump");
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
