/*
 * Holds a tk2dSpriteAnimator but plays nothing for the standard calls. Every clip comes through
 * playCustom, which skips an empty name.
 */
using UnityEngine;

public class MonsterBoss : MonsterInterface {
	private tk2dSpriteAnimator sprite;

	public int hp = 3000;
	public float fireDelay = 3.0f;
	public MonsterBoss(tk2dSpriteAnimator s)
	{
		sprite = s;
	}
	public void playIdle()
	{

	}

	public void playShoot()
	{
	}
	
	public void playRun()
	{

	}
	
	public void playDie()
	{

	}

	public void playJump()
	{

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
