/*
 * Lets the player pick an aim target by touching or clicking a monster. Each frame it raycasts
 * from MyCamera through the newest touch, or through the mouse when no touch exists and the left
 * button is held. On a MONSTER or RUMBLE_MONSTER hit it enables aimCtrl.autoTargetOn and stores
 * the hit object in mTarget, and boom-type monsters hit this way take 100 damage at once. After
 * handling input, it turns autoTargetOn off when the target is gone or the cached monster
 * controller reports that it can't be targeted.
 */
using UnityEngine;
using System;

//오토타게팅을 사용하지 않을때
public class NotAutoTargetting : MonoBehaviour
{

    public Camera MyCamera;
    [HideInInspector]
    public bool NotPlay;
    [HideInInspector]
    public GameObject mTarget;

    /// <summary>
    /// mobCtrl and mobCtrlSt2 keep their last lookup across frames, and the end-of-frame check uses
    /// whichever of them is set.
    /// </summary>
    RaycastHit hit;
    AimCtrlAutoTarget aimCtrl;
    MonsterCtrl mobCtrl;
    MonsterCtrlSt2 mobCtrlSt2;

    // Use this for initialization
    void Start()
    {
        // Requires an object tagged AIM with AimCtrlAutoTarget; Update writes autoTargetOn on it
        // every frame.
        aimCtrl = GameObject.FindGameObjectWithTag("AIM").GetComponent<AimCtrlAutoTarget>();
    }

    // Update is called once per frame
    void Update()
    {
        // A touch held down stays in Input.touches, so the raycast and any instant hit repeat
        // every frame while the finger stays on the monster.
        if (Input.touches.Length > 0)
        {
            // Takes the last entry of Input.touches, so with several fingers down only that one is
            // tested.
            Touch touch = Input.touches[Input.touches.Length - 1];

            Ray TouchRay = MyCamera.ScreenPointToRay(touch.position);

            if (Physics.Raycast(TouchRay, out hit))
            {
                if (hit.transform.tag == "MONSTER" || hit.transform.tag == "RUMBLE_MONSTER")
                {
                    aimCtrl.autoTargetOn = true;
                    mTarget = hit.collider.gameObject;
                    // A hit on the collider named BossCollider sets the target but applies no
                    // instant damage.
                    if (hit.transform.name.Equals("BossCollider"))
                    {
                    }
                    else
                    {
                        // The touch branch uses MonsterCtrl on stage one and MonsterCtrlSt2 on
                        // every other stage. The mouse branch splits on the scStage02 prefix
                        // instead, so stages with neither prefix choose differently in the two
                        // branches.
                        if (Constants.SELECTED_STAGE_NAME.StartsWith("scStage01"))
                        {
                            mobCtrl = mTarget.GetComponentInChildren<MonsterCtrl>();
                            // RUMBLEBOOM and FLYBOOM monsters get HitMonster(100, false, false)
                            // when touched; other monsters are only targeted.
                            if (mobCtrl != null && (mobCtrl.MONSTER_TYPE.Equals("RUMBLEBOOM") || mobCtrl.MONSTER_TYPE.Equals("FLYBOOM")))
                            {
                                hit.transform.GetComponentInChildren<MonsterCtrl>().HitMonster(100, false, false);
                            }
                        }
                        else
                        {
                            // Any exception from the stage-two lookup or hit is caught and its
                            // stack trace logged, so Update carries on.
                            try
                            {
                                mobCtrlSt2 = mTarget.GetComponentInChildren<MonsterCtrlSt2>();

                                if (mobCtrlSt2 != null && (mobCtrlSt2.MONSTER_TYPE.Equals("RUMBLEBOOM") || mobCtrlSt2.MONSTER_TYPE.Equals("FLYBOOM")))
                                {
                                    hit.transform.GetComponentInChildren<MonsterCtrlSt2>().HitMonster(100, false, false);
                                }
                            }
                            catch (Exception e)
                            {
                                Utils.Log("this is Stage 2 MidBoss Touch :" + e.StackTrace);
                            }
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            // Mouse path, reached only when no touch is active. GetMouseButton stays true every
            // frame the button is held, so the raycast and any instant hit repeat each frame.
            Ray mouseRay = MyCamera.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(mouseRay, out hit))
            {
                if (hit.transform.tag == "MONSTER" || hit.transform.tag == "RUMBLE_MONSTER")
                {
                    aimCtrl.autoTargetOn = true;
                    mTarget = hit.collider.gameObject;
                    if (hit.transform.name.Equals("BossCollider"))
                    {
                    }
                    else
                    {
                        if (!Constants.SELECTED_STAGE_NAME.StartsWith("scStage02"))
                        {
                            mobCtrl = mTarget.GetComponentInChildren<MonsterCtrl>();
                            if (mobCtrl.MONSTER_TYPE.Equals("RUMBLEBOOM") || mobCtrl.MONSTER_TYPE.Equals("FLYBOOM"))
                            {
                                hit.transform.GetComponentInChildren<MonsterCtrl>().HitMonster(100, false, false);
                            }
                        }
                        else
                        {

                            try
                            {
                                mobCtrlSt2 = mTarget.GetComponentInChildren<MonsterCtrlSt2>();

                                if (mobCtrlSt2.MONSTER_TYPE.Equals("RUMBLEBOOM") || mobCtrlSt2.MONSTER_TYPE.Equals("FLYBOOM"))
                                {
                                    hit.transform.GetComponentInChildren<MonsterCtrlSt2>().HitMonster(100, false, false);
                                }
                            }
                            catch (Exception e)
                            {
                                Utils.Log("this is Stage 2 MidBoss Touch : " + e.StackTrace);
                            }
                        }
                    }
                }
            }
        }

        // mTarget compares equal to null once its object is destroyed (through Unity's overloaded
        // ==), so a killed target turns auto-targeting off on stages one and two.
        if (Constants.SELECTED_STAGE_NAME.StartsWith("scStage01") && mTarget == null)
        {
            aimCtrl.autoTargetOn = false;
        }
        else if (Constants.SELECTED_STAGE_NAME.StartsWith("scStage02") && mTarget == null)
        {
            aimCtrl.autoTargetOn = false;
        }

        // mobCtrl takes precedence: when it is non-null, mobCtrlSt2 is not consulted, even if it
        // was set more recently.
        if (mobCtrl != null)
        {
            if (mobCtrl.isTargetPossible() == false)
            {
                aimCtrl.autoTargetOn = false;
            }
        }
        else if (mobCtrlSt2 != null)
        {
            if (mobCtrlSt2.isTargetPossible() == false)
            {
                aimCtrl.autoTargetOn = false;
            }
        }
    }
}
