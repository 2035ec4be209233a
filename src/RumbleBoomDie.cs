/*
 * Damages monsters caught in an explosion's trigger. On start it shakes the player camera.
 * Monsters are collected as they enter the trigger, and one burst of damage is applied 0.3 s after
 * the object starts updating.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RumbleBoomDie : MonoBehaviour {
    
    public List<GameObject> taggedGameObjects;

    public int dmg;


	void Start () {
        GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(
            CameraCtrl._SHAKE_TYPE.EASY, 0.6f * Time.timeScale);
    }

    void Update ()
    {
        // A new coroutine starts every frame. The first to finish its 0.3 s wait sets damageFlag,
        // so damage is applied only once. Monsters entering after that point take none.
        StartCoroutine(enemyDamage());
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "MONSTER")
        {
            taggedGameObjects.Add(other.gameObject);
        }
    }

    bool damageFlag = false;
    private IEnumerator enemyDamage()
    {
        yield return new WaitForSeconds(0.3f);

        if (!damageFlag)
        {
            foreach (GameObject enemy in taggedGameObjects)
            {
                if (enemy == null) continue;
                // The scene name picks which monster controller receives the hit. Scenes other
                // than these two apply no damage.
                if (Application.loadedLevelName.Equals("scStage01"))
                {
                    enemy.GetComponentInChildren<MonsterCtrl>().HitMonster(dmg, false, false);
                }

                if (Application.loadedLevelName.Equals("scStage02"))
                {
                    enemy.GetComponentInChildren<MonsterCtrlSt2>().HitMonster(dmg, false, false);
                }
            }
            damageFlag = true;
        }
    }
}
