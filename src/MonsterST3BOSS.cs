/*
 * Wraps a tk2dSpriteAnimator for a monster whose five fixed MonsterInterface states do nothing.
 * Clips change only through playCustom, which ignores an empty name and throws on a null one.
 */
using System;
using UnityEngine;

public class MonsterST3BOSS : MonsterInterface
{
    tk2dSpriteAnimator sprite;
    public int hp = 5000;
    public float fireDelay = 3f;

    public MonsterST3BOSS(tk2dSpriteAnimator s)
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
