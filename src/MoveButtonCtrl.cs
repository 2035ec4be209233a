/*
 * Turns on-screen movement button presses and keyboard keys into commands on the PlayerCtrl_Button
 * found through the PLAYER tag, and runs the stage-one tutorial steps tied to those inputs. A UI
 * button calls PressBtn, which forwards to OnPress. A second press within 0.3 seconds starts a
 * roll; a slower press records a left or right move and may advance a tutorial step. Each tutorial
 * step unpauses the game, and a coroutine then waits, shows the next prompt and pauses again.
 * PlayerPrefs flags make each step run once, and the two static flags are shared by the left and
 * right button instances.
 */
using UnityEngine;
using System.Collections;
using System;

// 버튼제어에 의한 이동 제어
// MovementController에 넣지 않고, 버튼 스크립트로 들어가 있는것은
// 실제 모바일 기기로 빌드했을때 터치 감지 영역이 제대로 판정되지 않는경우가 있어 별로 버튼영역을 제작하고
// 거기 스크립트로 버튼을 움직이도록 코딩 되어있음을 주의.


public class MoveButtonCtrl : MonoBehaviour
{
    /// <summary>
    /// Compared against "LEFT"; any other value, including the empty default, makes OnPress treat
    /// this instance as the right button.
    /// </summary>
    public String buttonType = String.Empty;

    PlayerCtrl_Button pCtrl;
    /// <summary>
    /// Time of the last single press, which OnPress compares against for the double-press check.
    /// </summary>
    float fistClickTime;

    /// <summary>
    /// Static, so the right button can see it: true during the wait after the left tutorial step,
    /// and while it is set OnPress skips the right-button tutorial logic.
    /// </summary>
    public static bool IsClickLeft = false;
    public static bool IsClickRight = false;

    public AimCtrlAutoTarget aimCtrl;
    public PlayerLifeController playerLifeCtrl;
    public PauseController pausecontroller;
    

    // Use this for initialization
    void Start()
    {
        // Update and OnPress use pCtrl on every call, so an object tagged PLAYER with this
        // component must exist when Start runs.
        pCtrl = GameObject.FindGameObjectWithTag("PLAYER").GetComponent<PlayerCtrl_Button>();

        // 기본값은 "좌우" 이동이지만 현재 둘다 없으므로 정지상태
        pCtrl.moveDirection = 0;
    }

    public void PressBtn(bool flag)
    {
        OnPress(flag);
    }

    // Update is called once per frame
    void Update()
    {
        // Keyboard input is ignored while rolling, firing, playing the active skill or reloading.
        // The else-if chain handles at most one key event per frame, in the order listed.
        if (!pCtrl.onRolling && !aimCtrl.isFire && !pCtrl.isActiveSkillPlay&& !pCtrl.isReloading)
        {
            if (Input.GetKeyDown(KeyCode.Q))
            {
                // Q and E roll at once with no double press needed; setDirection picks the side
                // (-1 or 1) before the roll starts.
                pCtrl.setDirection(-1);

                StartCoroutine(OnDoubleClick2(pCtrl.fireTime - Time.time));

                playerLifeCtrl.steminaUpdate();
            }
            else if (Input.GetKeyDown(KeyCode.E))
            {
                pCtrl.setDirection(1);
                StartCoroutine(OnDoubleClick2(pCtrl.fireTime - Time.time));

                playerLifeCtrl.steminaUpdate();
            }
            else if (Input.GetKeyDown(KeyCode.A))
            {
                pCtrl.isPressing = true;
                pCtrl.pressButtonType = PlayerCtrl_Button._ButtonType.LEFT;
            }
            else if (Input.GetKeyDown(KeyCode.D))
            {
                pCtrl.isPressing = true;
                pCtrl.pressButtonType = PlayerCtrl_Button._ButtonType.RIGHT;
            }
            else if (Input.GetKeyUp(KeyCode.A))
            {
                pCtrl.isPressing = false;
            }
            else if (Input.GetKeyUp(KeyCode.D))
            {
                pCtrl.isPressing = false;
            }
            else if (Input.GetKeyUp(KeyCode.KeypadEnter))
            {
                pCtrl.activeSkillFire();
            }
        }
    }

  
    void OnPress(bool isDown)
    {
        pCtrl.isPressing = isDown;
        // Holding a move button clears aimCtrl.isFire and releasing it sets it again, so firing is
        // off while a move button is held.
        aimCtrl.isFire = !isDown;

        // With moveLeftSideFlag set, only the press state and fire flag change; no roll, direction
        // change or tutorial step follows.
        if (pCtrl.moveLeftSideFlag)
        {
            return;
        }

        if (isDown && !pCtrl.onRolling)
        {
            // Double press: a press at 10.0 s and another at 10.2 s gives 0.2 < 0.3 and rolls; a
            // press at 10.5 s counts as a new single press. fistClickTime is not updated on a
            // roll.
            if (Time.time - fistClickTime < 0.3f)
            {
                StartCoroutine(OnDoubleClick2(pCtrl.fireTime - Time.time));
            }
            else
            {
                if (buttonType.Equals("LEFT"))
                {
                    if (Application.loadedLevelName == "scStage01")
                    {
                        // On scStage01, while the right or later tutorial prompt is showing, the
                        // left button does nothing, so the steps can't be skipped.
                        if (MyTutorial.instance.tutorial42.gameObject.activeSelf || MyTutorial.instance.tutorial43.gameObject.activeSelf)
                        {
                            return;
                        }
                    }
                    pCtrl.pressButtonType = PlayerCtrl_Button._ButtonType.LEFT;

                    //스테이지 1에서 좌측 튜토리얼
                    if (PlayerPrefs.GetInt("Tutorial42") == 0)
                    {
                        // First left press ever: mark the step done, hide tutorial41 and unpause.
                        // timeScale must be 1 before WaitForTwo1 starts, because its scaled wait
                        // never finishes at 0.
                        PlayerPrefs.SetInt("Tutorial42", 1);
                        MyTutorial.instance.tutorial41.gameObject.SetActive(false);
                        Time.timeScale = 1F;
                        Constants.isPause = false;

                        //튜토리얼 체크
                        IsClickLeft = true;
                        StartCoroutine(WaitForTwo1(2));
                    }
                }
                else
                {
                    if (Application.loadedLevelName == "scStage01")
                    {
                        if (MyTutorial.instance.tutorial41.gameObject.activeSelf || MyTutorial.instance.tutorial43.gameObject.activeSelf)
                        {
                            return;
                        }
                    }

                    pCtrl.pressButtonType = PlayerCtrl_Button._ButtonType.RIGHT;
                    // A right press during the left step's 2-second wait sets the button type but
                    // skips the right tutorial and the fistClickTime update.
                    if (IsClickLeft)
                    {
                        return;
                    }

                    //스테이지 1에서 우측 튜토리얼
                    if (PlayerPrefs.GetInt("Tutorial43") == 0)
                    {
                        PlayerPrefs.SetInt("Tutorial43", 1);
                        MyTutorial.instance.tutorial42.gameObject.SetActive(false);
                        Time.timeScale = 1F;
                        Constants.isPause = false;

                        //튜토리얼 체크
                        IsClickRight = true;
                        // Waits 4 seconds of game time before showing tutorial43 and pausing
                        // again.
                        StartCoroutine(WaitForTwo2(4));
                    }
                }

                fistClickTime = Time.time;
            }
        }
        else if (!pCtrl.onRolling)
        {
            // On release, walking stops and the direction is cleared, unless a roll is in
            // progress, which keeps its motion.
            pCtrl.walking = false;
            pCtrl.moveDirection = 0;
        }
    }

    IEnumerator WaitForTwo1(float waitTime)
    {
        // Scaled wait, so it advances only while timeScale is nonzero. After it ends, IsClickLeft
        // is cleared, tutorial42 is shown and the game freezes.
        yield return new WaitForSeconds(waitTime);

        IsClickLeft = false;
        MyTutorial.instance.tutorial42.gameObject.SetActive(true);
        Constants.isPause = true;
        Time.timeScale = 0F;
    }

    IEnumerator WaitForTwo2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        IsClickRight = false;
        MyTutorial.instance.tutorial43.gameObject.SetActive(true);
        Constants.isPause = true;
        Time.timeScale = 0F;
    }

    IEnumerator OnDoubleClick2(float duration)
    {
        // Yields before rolling, so the roll runs from the coroutine on a later frame instead of
        // inside the input handler.
        yield return new WaitForSeconds(0);

        pCtrl.walking = false;

        pCtrl.rolling();

        // When ActiveSkillController.IsDoubleClick is set and Tutorial45 is still unset, the roll
        // closes tutorial44 and, after 2 seconds, WaitForTwo3 pauses on tutorial45.
        if (ActiveSkillController.IsDoubleClick)
        {
            if (PlayerPrefs.GetInt("Tutorial45") == 0)
            {
                PlayerPrefs.SetInt("Tutorial45", 1);
                MyTutorial.instance.tutorial44.gameObject.SetActive(false);
                Time.timeScale = 1F;
                Constants.isPause = false;
                StartCoroutine(WaitForTwo3(2));
            }
        }
    }

    IEnumerator WaitForTwo3(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        MyTutorial.instance.tutorial45.gameObject.SetActive(true);
        Constants.isPause = true;
        Time.timeScale = 0F;
    }
}
