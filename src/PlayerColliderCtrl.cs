/*
 * Applies hits to the player when enemy bullets or a DRAGON_HAND collider enter its trigger. Hits
 * are skipped while rolling, while already hit, or while moveLeftSideFlag is set. Otherwise it
 * shows a floating damage number, lowers HP and adds fever progress in proportion to the damage.
 */
using UnityEngine;

public class PlayerColliderCtrl : MonoBehaviour
{

    public GameObject playerBody;
    PlayerCtrl_Button playerCtrl;
    public GameObject damageText;

    public PlayerLifeController playerLifeCtrl;
    int originalHP;

    int damage = new int();
    // Use this for initialization


    void Start()
    {
        playerCtrl = playerBody.GetComponent<PlayerCtrl_Button>();
        // Starting HP, used as the denominator for fever gain in hitDamage.
        originalHP = Constants.getOriginalHP();
    }

	
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "MOB_BULLET")
        {
            if (!playerCtrl.onRolling && !playerCtrl.onHit && !playerCtrl.moveLeftSideFlag)
            {
                damage = coll.GetComponent<BulletDmgCtrl>().bulletDmg;
                hitDamage(damage);
                // Only bullets that dealt damage are destroyed; ones that arrive during a roll or
                // the hit cooldown pass through. Dragon hand objects are never destroyed here.
                Destroy(coll.gameObject);
            }
        }
        else if (coll.gameObject.tag == "DRAGON_HAND")
        {
            if (!playerCtrl.onRolling && !playerCtrl.onHit && !playerCtrl.moveLeftSideFlag)
            {
                damage = coll.GetComponent<BulletDmgCtrl>().bulletDmg;
                hitDamage(damage);
            }
        }
    }

    public void hitDamage(int damage)
    {
        // Checked again so that direct callers also respect rolling and the hit cooldown; onHit
        // and its timestamps are set before any other effect.
        if (!playerCtrl.onRolling && !playerCtrl.onHit)
        {
            playerCtrl.onHit = true;
            playerCtrl.hitTime = Time.time;
            playerCtrl.playerAlphaChangedTime = Time.time;
           
           

            GameObject dmgText = (GameObject)Instantiate(damageText, playerBody.transform.position, Quaternion.identity);
            dmgText.GetComponentInChildren<DmgNumCtrl>().setNum(damage);
            // The damage number object is removed after 0.5 seconds.
            Destroy(dmgText, 0.5f);

            if (playerCtrl.hp > 0)
            {
                // Subtracted only while HP is positive, and it can end below zero: a hit for 20 at
                // 5 HP leaves -15.
                playerCtrl.hp -= damage;
                playerLifeCtrl.lifeUpdate();

            }

            if (!Constants.feverFlag)
            {
                // Damage times the int-cast table entry is divided by originalHP as a float and
                // then truncated: a product of 3000 with originalHP 400 gives 7.5, which adds 7.
                playerCtrl.feverCount += (int)(damage * (int)WildShotConstController.constValueArray[50] / (float)originalHP);
            }
        }
    }
}
