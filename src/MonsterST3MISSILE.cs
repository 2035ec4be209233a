/*
 * Wraps a tk2dSpriteAnimator in which all five fixed MonsterInterface states are empty, so the
 * current clip stays until playCustom is called; that method ignores an empty name and throws on
 * null.
 */
using System;
using UnityEngine;

public class MonsterST3MISSILE : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 1000;
    public float fireDelay = 3f;

   
    public MonsterST3MISSILE(tk2dSpriteAnimator s)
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
        if (name.Equals(string.Empty))
        {
            return;
        }
        sprite.Play(name);
    }

}
