/*
 * Every standard call plays the same Mop_idle clip on the tk2dSpriteAnimator, so only playCustom
 * can show a different clip; it skips an empty name.
 */
using UnityEngine;

public class MonsterBulloon : MonsterInterface {
	private tk2dSpriteAnimator sprite;
	
	public int hp = 25;
	public float fireDelay = 2.0f;
	public MonsterBulloon(tk2dSpriteAnimator s)
	{
		sprite = s;
	}
	public void playIdle()
	{
		sprite.Play("Mop_idle");
		
	}
	
	public void playShoot()
	{

		sprite.Play("Mop_idle");
	}
	
	public void playRun()
	{
		sprite.Play("Mop_idle");
	}
	
	public void playDie()
	{
		sprite.Play("Mop_idle");
	}

	public void playJump()
	{

		sprite.Play("Mop_idle");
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
