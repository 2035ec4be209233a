/*
 * Drives a SmoothMoves BoneAnimation for this monster, where each call stops whatever is playing
 * and then cross-fades to a named clip. Dying uses "mop04 demege", while idle, shoot, run and jump
 * all share "mop04 stand".
 */
using System;
using UnityEngine;

public class MonsterGhostWitch : MonsterInterface
{
    SmoothMoves.BoneAnimation boneAnime;
    public int hp = 200;
    public float fireDelay = 2f;


    public MonsterGhostWitch(SmoothMoves.BoneAnimation b)
    {
        boneAnime = b;

    }



    public void playIdle()
    {
        boneAnime.Stop();
        boneAnime.CrossFade("mop04 stand");
    }


    public void playShoot()
    {
        boneAnime.Stop();
        boneAnime.CrossFade("mop04 stand");
    }


    public void playRun()
    {
        boneAnime.Stop();
        boneAnime.CrossFade("mop04 stand");
    }


    public void playDie()
    {
        boneAnime.Stop();
        boneAnime.CrossFade("mop04 demege");
    }


    public void playJump()
    {
         boneAnime.Stop();
        boneAnime.CrossFade("mop04 stand");
    }


    


	public void playCustom(string name) 
	{
		// This check runs before Stop, so an empty name leaves the running animation untouched
		// instead of stopping it; a null name throws.
		if (name.Equals(string.Empty)) 
		{
			return;
		}
   	    boneAnime.Stop();
        boneAnime.CrossFade(name);
	}
	
}
