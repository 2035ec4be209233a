/*
 * Animation adapter for one player character. It wraps the legacy Animation component of the
 * GameObject passed to the constructor and turns each player action into a named clip. Idle, run,
 * rolling and damage stop whatever is playing first, while shots and death call Play directly. Hit
 * points and delays sit in public tuning fields.
 */
using UnityEngine;
public class PlayerRina : PlayerCtrlInterface
{
    private GameObject player;
    private Animation anim;
    
    //you can change hp and fire delay
    public int _HP = 60;
    public float _FireDelay = 0.30f;
    public float _RollingDelay = 0.4f;

    public PlayerRina(GameObject g)
    {
        this.player = g;
        // The component is read once here. If the GameObject has no Animation component, anim is
        // null and every later play call throws.
        this.anim = player.animation;
    }

    public void playIdle()
    {
        anim.Stop();
        anim.Play("stand");

    }
    public void playRun()
    {
        anim.Stop();
        anim.Play("run");

    }
    public void playRolling()
    {
        anim.Stop();
        anim.Play("rolling");

    }

    /// <summary>
    /// The ten angle types map to clips in left-to-right order: plain shots to shot01 through
    /// shot05 and burning shots to burn01 through burn05. Any other value leaves the current
    /// animation untouched.
    /// </summary>
    public void playShot(Constants._ANGLE_TYPE type)
    {
        switch (type)
        {
            case Constants._ANGLE_TYPE._LEFT_45:
                anim.Play("shot01");
                break;
            case Constants._ANGLE_TYPE._LEFT_60:
                anim.Play("shot02");
                break;
            case Constants._ANGLE_TYPE._TOP:
                anim.Play("shot03");
                break;
            case Constants._ANGLE_TYPE._RIGHT_60:
                anim.Play("shot04");
                break;
            case Constants._ANGLE_TYPE._RIGHT_45:
                anim.Play("shot05");
                break;
            case Constants._ANGLE_TYPE._BURN_LEFT_45:
                anim.Play("burn01");
                break;
            case Constants._ANGLE_TYPE._BURN_LEFT_60:
                anim.Play("burn02");
                break;
            case Constants._ANGLE_TYPE._BURN_TOP:
                anim.Play("burn03");
                break;
            case Constants._ANGLE_TYPE._BURN_RIGHT_60:
                anim.Play("burn04");
                break;
            case Constants._ANGLE_TYPE._BURN_RIGHT_45:
                anim.Play("burn05");
                break;
            default:
                break;
        }
    }
    public void playDamaged()
    {
        anim.Stop();
        anim.Play("damage");

    }
    public void playDie()
    {
        anim.Play("death");

    }
    /// <summary>
    /// The body is empty, so reload requests have no effect on this character's animation.
    /// </summary>
    public void playReload(Constants._RELOAD_TYPE type)
    {

    }
}
