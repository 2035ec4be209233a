/*
 * Maps MonsterInterface calls onto a tk2dSpriteAnimator. Only run and die play clips, Bird_fly and
 * Bird_die; idle, shoot and jump do nothing, and playCustom plays any non-empty clip name.
 */
using UnityEngine;

public class MonsterBird : MonsterInterface {
	private tk2dSpriteAnimator sprite;

	public int hp = 20;
	public float fireDelay = 2.0f;
	
	public MonsterBird(tk2dSpriteAnimator s)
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
		sprite.Play("Bird_fly");
	}
	
	public void playDie()
	{
		sprite.Play("Bird_die");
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
