/*
 * Drives a SmoothMoves BoneAnimation, where every call stops the current animation and then
 * cross-fades to a "wraith" clip. Shoot and die have their own clips, "wraith shot" and
 * "wraithdeath", while idle, run and jump share "wraith stand".
 */
using System;
using UnityEngine;

public class MonsterRace : MonsterInterface
{
    SmoothMoves.BoneAnimation boneAnime;
    public int hp = 400;
    public float fireDelay = 2f;


    public MonsterRace(SmoothMoves.BoneAnimation b)
    {
        boneAnime = b;

    }



    public void playIdle()
    {
        boneAnime.Stop();
        boneAnime.CrossFade("wraith stand");
    }


    public void playShoot()
    {
        boneAnime.Stop();
        boneAnime.CrossFade("wraith shot");
    }


    public void playRun()
    {
        boneAnime.Stop();
        boneAnime.CrossFade("wraith stand");
    }


    public void playDie()
    {
        boneAnime.Stop();
        boneAnime.CrossFade("wraithdeath");
    }


    public void playJump()
    {
        boneAnime.Stop();
        boneAnime.CrossFade("wraith stand");
    }


	public void playCustom(string name) 
	{
		// This check runs before Stop, so an empty name keeps the current animation running rather
		// than stopping it; a null name throws.
		if (name.Equals(string.Empty)) 
		{
			return;
		}
   	    boneAnime.Stop();
        boneAnime.CrossFade(name);
	}
	
}
