/*
 * Runs one stage. It restores score, gold and hunt count from a persistent loading object, spawns
 * enemy types on their own timers, and shortens those timers as time passes. Damage sent to
 * hitStage fills a stage-life slider. When damage first passes the stage life, normal spawning
 * stops and two mid bosses appear three seconds later, with boss music and a new life total.
 * Passing that total again starts the clear sequence, which writes progress back to the loading
 * object and loads the next scene. spwanList holds the names of spawn points already used, so each
 * named point spawns at most once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManagerCtrl2 : MonoBehaviour {
  public GameObject pref_Ninja;
  public GameObject pref_BladeMan;
  public GameObject pref_BlueNinja;
  public GameObject prefMidBoss1;
  public GameObject prefMidBoss2;
  public GameObject pref_Cloud;
  public GameObject pref_Fish;
  public GameObject pref_Boat;
  public Transform[] SpawnPoint_Ninja;
  public Transform[] SpawnPoint_BlueNinja;
  public Transform[] SpawnPoint_Ninja_Plus;
  public Transform[] SpawnPoint_Ninja_Suport_Blue;
  public Transform[] SpawnPoint_Ninja_Suport_Red;
  public Transform[] SpawnPoint_BladeMan;
  public Transform[] SpawnPoint_NinjaMap2;
  public Transform[] SpawnPoint_BladeManMap2;
  public Transform midBossSpawnPos1;
  public Transform midBossSpawnPos2;
  public Transform SpawnPoint_Fish;
  public Transform SpawnPoint_Cloud;
  public Transform SpawnPoint_Boat;
  public UILabel scoreLabel;
  public UILabel goldLabel;
  public UISlider stageLifeSlider;
  public tk2dSprite building1;
  public tk2dSprite building2;
  public tk2dSprite building3;
  public tk2dSprite building4;
  public tk2dSprite building5;

  public AudioClip bossBg;

  public GameObject stageClearSplite;
  public GameObject restartBtn;

  public GameObject maps;

  /// <summary>
  /// Each timer holds an absolute Time.time deadline; after each check, the next deadline is set to
  /// now plus the delay, so the first ninja comes at 6 s.
  /// </summary>
  private float ninja_spawnTime = 6.0f;
  private float ninja_spawnDelay = 4.0f;

  private float boat_spawnTime = 8.0f;
  private float boat_spawnDelay = 6.0f;

  private float blueninja_spawnTime = 7.0f;
  private float blueninja_spawnDelay = 5.0f;

  private float blade_spawnTime = 8.0f;
  private float blade_spawnDelay = 6.0f;

  private float fish_spwanTime;
  private float fish_spwanDelay = 10.0f;
  /// <summary>
  /// This cap on MONSTER-tagged objects applies to ninjas and blue ninjas only; it grows by one
  /// every 20 s, up to 10.
  /// </summary>
  int maxMobCount = 2;

  private int score = 0;
  private int goldCount = 0;

  /// <summary>
  /// Damage taken by the stage, read against totalStageLife to set the slider.
  /// </summary>
  public float stageTotalDamage = 0.0f;

  private float startTime;
  private float levelUpTime = 0;

  /// <summary>
  /// Once true, ninjas and blade men use the Map2 point arrays, and fish, boats and the mid-boss
  /// spawn stop.
  /// </summary>
  private bool mapChangeFlag = false;

  private float totalStageLife = Constants.STAGE_LIFE;

  void Start() {
    Constants.STAGE_LIFE = 2000;
    Constants.LAST_STAGE_NAME = Application.loadedLevelName;
    spwanList = new ArrayList();
    startTime = Time.time;
    fish_spwanTime = Time.time;
    levelUpTime = startTime;
    // Passing 0 adds nothing and only refreshes the label; getGold below is called the same way.
    this.DispScore(score);
    this.getGold(goldCount, null);
  }

  public ArrayList spwanList;
  /// <summary>
  /// Makes the progress write in _StageClear happen once, even if the clear sequence starts more
  /// than once.
  /// </summary>
  private bool dataGoFlag = false;
  public int huntingMonster = 0;
  private GameObject player;
  private GameObject aim;

  /// <summary>
  /// Puts the player at z -5 and the object named Aim at z -6, so Aim sits closer to the camera.
  /// </summary>
  private void setPlayersPosToBack() {
    aim = GameObject.Find("Aim");
    Vector3 pl_vec3 = player.transform.position;
    pl_vec3.z = -5;
    player.transform.position = pl_vec3;

    Vector3 aim_vec3 = aim.transform.position;
    aim_vec3.z = -6;
    aim.transform.position = aim_vec3;
  }

  private bool stageClearFlag = false;
  private bool midBossSpawnFlag = false;
  private GameObject loadingPlayer;
  private bool dataFlag = false;
  private bool moveFlag = false;
  public bool clearFlag = false;

  void Update() {
    // The loading object may appear after Start, so the lookup is retried every frame until it is
    // found.
    if (loadingPlayer == null) {
      loadingPlayer = GameObject.Find("PlayerLoadingCtrl");
    }
    if (loadingPlayer != null && !this.dataFlag) {
      loadingPlayer.GetComponent<LoadnigPlayer>().setActiveSwitch(true);
      // These restored values replace the zeros from Start; the zero-amount calls below only
      // redraw the labels.
      score = loadingPlayer.GetComponent<LoadnigPlayer>().last_Score;
      goldCount = loadingPlayer.GetComponent<LoadnigPlayer>().last_Gold;
      huntingMonster = loadingPlayer.GetComponent<LoadnigPlayer>().last_HuntCnt;

      DispScore(0);
      getGold(0, null);
      dataFlag = true;
    }

    if (player == null) {
      player = GameObject.Find("Player");
    }
    // moveFlag makes the depth change run once, after both the player and the loading object
    // exist.
    if (player != null && loadingPlayer != null && !this.moveFlag) {
      setPlayersPosToBack();
      moveFlag = true;
    }

    // Regular spawning runs only while the buildings-destroyed phase is off.
    if (!destoryBuildingsFlag) {

      if (Time.time > ninja_spawnTime) {
        if (GameObject.FindGameObjectsWithTag("MONSTER").Length < maxMobCount) {
          spwanNinja(mapChangeFlag);
        }
        ninja_spawnTime = Time.time + ninja_spawnDelay;
      }

      if (Time.time > blueninja_spawnTime) {
        if (GameObject.FindGameObjectsWithTag("MONSTER").Length < maxMobCount) {
          spwanBlueNinja(mapChangeFlag);
        }
        blueninja_spawnTime = Time.time + blueninja_spawnDelay;
      }

      if (Time.time > blade_spawnTime) {
        // Blade men use a fixed cap of 4 instead of maxMobCount.
        if (GameObject.FindGameObjectsWithTag("MONSTER").Length < 4) {
          spwanBlade(mapChangeFlag);
        }
        blade_spawnTime = Time.time + blade_spawnDelay;
      }

      // Fish spawn every 10 s from Start, whatever the monster count.
      if (Time.time > fish_spwanTime + fish_spwanDelay) {
        spwanFish(mapChangeFlag);
        fish_spwanTime = Time.time;
      }

      // The first boat needs 8 + 6 = 14 s; after that boat_spawnTime is reset to now, so boats
      // follow every 6 s.
      if (Time.time > boat_spawnTime + boat_spawnDelay) {
        spwanBoat(mapChangeFlag);
        boat_spawnTime = Time.time;
      }
    }
    else {

      if (!mapChangeFlag) {
        // A start time of 0 means no boss is pending; clearing it makes the mid bosses spawn once,
        // 3 s after the buildings fall.
        if (this.destoryBuildingsStartTime != 0 && Time.time > this.destoryBuildingsStartTime + 3.0f) {
          this.destoryBuildingsStartTime = 0;
          this.spwanMidBoss();
        }
      }
    }

    // Every 20 s each delay shrinks while above 0.4. Example: the ninja delay goes 4.0, 3.9, …,
    // reaching about 0.4 after some 36 steps, roughly 12 minutes.
    if (Time.time > levelUpTime + 20.0f) {
      levelUpTime = Time.time;
      if (this.ninja_spawnDelay > 0.4f)
        this.ninja_spawnDelay -= 0.1f;
      if (blueninja_spawnDelay > 0.4f)
        blueninja_spawnDelay -= 0.1f;
      if (blade_spawnDelay > 0.4f)
        blade_spawnDelay -= 0.05f;

      if (maxMobCount < 10) {
        maxMobCount += 1;
      }
    }

    // Escape quits the application and skips the rest of this frame.
    if (Input.GetKeyDown(KeyCode.Escape)) {
      Application.Quit();
      return;
    }

    // While the rewind runs, the slider is set only by rewindLifeBar.
    if (!this.rewindLifeBarFlag) {
      stageLifeSlider.sliderValue = 1 - stageTotalDamage / totalStageLife;
    }
    else {
      rewindLifeBar();
    }
  }
  private bool rewindLifeBarFlag = false;

  /// <summary>
  /// Takes 1000 off the damage each frame until it is no longer positive. Example: boss hp 3000
  /// gives a total of 6000, so the bar climbs from 0 to full in six frames; the seventh zeroes the
  /// damage and ends the rewind.
  /// </summary>
  private void rewindLifeBar() {
    if (stageTotalDamage > 0) {
      stageTotalDamage -= 1000;
      stageLifeSlider.sliderValue = 1 - stageTotalDamage / totalStageLife;
    } else {
      this.stageTotalDamage = 0;
      this.rewindLifeBarFlag = false;
    }
  }

  /// <summary>
  /// Picks a random point from SpawnPoint_Ninja_Plus and skips points named SpawnPoint or already
  /// used. The support arrays are indexed with the same idx, so they must be at least as long as
  /// the main array.
  /// </summary>
  void spwanNinja_Plus() {
    int idx = Random.Range(0, SpawnPoint_Ninja_Plus.Length);
    string name = SpawnPoint_Ninja_Plus[idx].name;
    if (name.Equals("SpawnPoint")) return;
    if (spwanList.Contains(name)) return;

    spwanList.Add(name);
    // At these three points, two blue-ninja supports are added and tagged with the next two point
    // names. Example: Point06 gives Point07 and Point08; Point10 gives Point11 and Point12. Their
    // names are not added to spwanList.
    if (name.Equals("Point06") || name.Equals("Point10") || name.Equals("Point13")) {
      int number = int.Parse(name.Substring(name.Length - 2));
      string nextPoint1, nextPoint2;
      if (number < 10) {
        nextPoint1 = "0" + (number + 1).ToString();
        nextPoint2 = "0" + (number + 2).ToString();
      } else {
        nextPoint1 = (number + 1).ToString();
        nextPoint2 = (number + 2).ToString();
      }

      GameObject supportRed = (GameObject)Instantiate(pref_BlueNinja, SpawnPoint_Ninja_Suport_Red[idx].position, Quaternion.identity);
      supportRed.GetComponent<MonsterAiCtrl>().setGenPositionName("Point" + nextPoint1);
      GameObject supportBlue = (GameObject)Instantiate(pref_BlueNinja, SpawnPoint_Ninja_Suport_Blue[idx].position, Quaternion.identity);
      supportBlue.GetComponent<MonsterAiCtrl>().setGenPositionName("Point" + nextPoint2);
    }

    GameObject monster = (GameObject)Instantiate(pref_Ninja, SpawnPoint_Ninja_Plus[idx].position, Quaternion.identity);
    monster.GetComponent<MonsterAiCtrl>().setGenPositionName(name);
  }

  /// <summary>
  /// Each branch picks a random point from the map's array and skips points named SpawnPoint or
  /// already in spwanList. Otherwise it records the name and spawns a ninja that carries that name.
  /// </summary>
  void spwanNinja(bool mapChanged) {
    if (!mapChanged) {
      int idx = Random.Range(0, SpawnPoint_Ninja.Length);
      string name = SpawnPoint_Ninja[idx].name;
      if (name.Equals("SpawnPoint")) return;
      if (spwanList.Contains(name)) return;

      spwanList.Add(name);

      GameObject monster = (GameObject)Instantiate(pref_Ninja, SpawnPoint_Ninja[idx].position, Quaternion.identity);
      monster.GetComponent<MonsterAiCtrl>().setGenPositionName(name);

    } else {

      int idx = Random.Range(0, SpawnPoint_NinjaMap2.Length);
      string name = SpawnPoint_NinjaMap2[idx].name;
      if (name.Equals("SpawnPoint")) return;
      if (spwanList.Contains(name)) return;

      spwanList.Add(name);

      GameObject monster = (GameObject)Instantiate(pref_Ninja, SpawnPoint_NinjaMap2[idx].position, Quaternion.identity);
      monster.GetComponent<MonsterAiCtrl>().setGenPositionName(name);
    }
  }

  /// <summary>
  /// Works like spwanNinja but spawns blue ninjas; on the changed map it draws from the same Map2
  /// array as the ninjas.
  /// </summary>
  void spwanBlueNinja(bool mapChanged) {
    if (!mapChanged) {
      int idx = Random.Range(0, SpawnPoint_BlueNinja.Length);
      string name = SpawnPoint_BlueNinja[idx].name;
      if (name.Equals("SpawnPoint")) return;
      if (spwanList.Contains(name)) return;

      spwanList.Add(name);

      GameObject monster = (GameObject)Instantiate(pref_BlueNinja, SpawnPoint_BlueNinja[idx].position, Quaternion.identity);
      monster.GetComponent<MonsterAiCtrl>().setGenPositionName(name);

    } else {
      int idx = Random.Range(0, SpawnPoint_NinjaMap2.Length);
      string name = SpawnPoint_NinjaMap2[idx].name;
      if (name.Equals("SpawnPoint")) return;
      if (spwanList.Contains(name)) return;

      spwanList.Add(name);
      GameObject monster = (GameObject)Instantiate(pref_BlueNinja, SpawnPoint_NinjaMap2[idx].position, Quaternion.identity);
      monster.GetComponent<MonsterAiCtrl>().setGenPositionName(name);
    }
  }

  /// <summary>
  /// Works the same way with the blade-man arrays for each map.
  /// </summary>
  void spwanBlade(bool mapChanged) {
    if (!mapChanged) {
      int idx = Random.Range(0, SpawnPoint_BladeMan.Length);
      string name = SpawnPoint_BladeMan[idx].name;
      if (name.Equals("SpawnPoint")) return;
      if (spwanList.Contains(name)) return;

      spwanList.Add(name);
      GameObject monster = (GameObject)Instantiate(pref_BladeMan, SpawnPoint_BladeMan[idx].position, Quaternion.identity);
      monster.GetComponent<MonsterAiCtrl>().setGenPositionName(name);

    } else {
      int idx = Random.Range(0, SpawnPoint_BladeManMap2.Length);
      string name = SpawnPoint_BladeManMap2[idx].name;
      if (name.Equals("SpawnPoint")) return;
      if (spwanList.Contains(name)) return;

      spwanList.Add(name);
      GameObject monster = (GameObject)Instantiate(pref_BladeMan, SpawnPoint_BladeManMap2[idx].position, Quaternion.identity);
      monster.GetComponent<MonsterAiCtrl>().setGenPositionName(name);
    }
  }

  /// <summary>
  /// Fish have one spawn point and no spwanList check, so they can repeat every cycle.
  /// </summary>
  void spwanFish(bool mapChanged) {
    if (!mapChanged) {
      GameObject monster = (GameObject)Instantiate(pref_Fish, SpawnPoint_Fish.position, Quaternion.identity);
      monster.GetComponent<MonsterAiCtrl>().setGenPositionName(SpawnPoint_Fish.name);
    }
  }

  /// <summary>
  /// There is a single boat point, so once its name is in spwanList no further boat spawns.
  /// </summary>
  void spwanBoat(bool mapChanged) {
    if (!mapChanged) {
      string name = SpawnPoint_Boat.name;
      if (name.Equals("SpawnPoint")) return;
      if (spwanList.Contains(name)) return;

      spwanList.Add(name);
      GameObject monster = (GameObject)Instantiate(pref_Boat, SpawnPoint_Boat.position, Quaternion.identity);
      monster.GetComponent<MonsterAiCtrl>().setGenPositionName(SpawnPoint_Boat.name);
    }
  }

  /// <summary>
  /// Each cloud removes itself after 50 s.
  /// </summary>
  void spwanCloud() {
    GameObject cloud = (GameObject)Instantiate(pref_Cloud, SpawnPoint_Cloud.position, Quaternion.identity);
    Destroy(cloud, 50);
  }

  /// <summary>
  /// Clears all MONSTER and MONSTER_BODY objects, switches this object's AudioSource to the boss
  /// track, then places both bosses.
  /// </summary>
  void spwanMidBoss() {
    GameObject[] objs = GameObject.FindGameObjectsWithTag("MONSTER");
    GameObject[] monsterBodies = GameObject.FindGameObjectsWithTag("MONSTER_BODY");

    foreach (GameObject obj in objs) {
      Destroy(obj);
    }
    foreach (GameObject obj in monsterBodies) {
      Destroy(obj);
    }
    audio.Stop();
    audio.clip = this.bossBg;
    audio.Play();
    audio.volume = 1;

    // Life becomes twice the first boss's hp, and damage is set equal to it, so the bar starts
    // empty and the rewind refills it.
    this.rewindLifeBarFlag = true;
    GameObject midBoss = (GameObject)Instantiate(prefMidBoss1, midBossSpawnPos1.position, Quaternion.identity);
    this.totalStageLife = midBoss.GetComponentInChildren<MonsterCtrlSt2>().hp * 2;
    Utils.Log("total life : " + this.totalStageLife);
    this.stageTotalDamage = this.totalStageLife;

    Utils.Log("totalStageLife = " + this.totalStageLife);

    GameObject midBoss2 = (GameObject)Instantiate(prefMidBoss2, midBossSpawnPos2.position, Quaternion.identity);

    midBossSpawnFlag = true;
  }

  /// <summary>
  /// Adds to the running score, redraws the label and plays its label effect.
  /// </summary>
  public void DispScore(int _score) {
    score += _score;
    scoreLabel.text = score.ToString() + string.Empty;
    scoreLabel.GetComponent<GoldLabelCtrl>().playGettingEffect();
  }

  /// <summary>
  /// On the first overflow, damage past the stage life starts the buildings-destroyed phase. Once
  /// the bosses exist and the total is passed again, the clear coroutine starts.
  /// </summary>
  public void hitStage(int dmg) {
    stageTotalDamage += dmg;

    if (stageTotalDamage > totalStageLife && !destoryBuildingsFlag) {
        destoryBuildings();
    } else if (stageTotalDamage > totalStageLife && destoryBuildingsFlag && midBossSpawnFlag) {
      Utils.Log("clear");
      this.stageClearFlag = true;
      this.StartCoroutine(_StageClear());
    }

    if (stageTotalDamage > totalStageLife && midBossSpawnFlag && !mapChangeFlag && !stageClearFlag) {
      stageClearFlag = true;
      _StageClear();
    }
  }

  /// <summary>
  /// Given a coin, it tweens the coin to a fixed screen spot over 1 s and removes it after 0.8 s.
  /// It is made kinematic so physics does not fight the tween. The amount is then added and the
  /// label redrawn.
  /// </summary>
  public void getGold(int amount, GameObject coin) {
    Hashtable coinH = new Hashtable();
    if (coin != null) {
      coinH.Add("x", 1.675022f);
      coinH.Add("y", 0.8249592);
      coinH.Add("time", 1.0f);
      iTween.MoveTo(coin, coinH);
      coin.GetComponent<Rigidbody>().isKinematic = true;
      Destroy(coin, 0.8f);
    }
    goldCount += amount;
    goldLabel.text = goldCount.ToString() + string.Empty;
    goldLabel.GetComponent<GoldLabelCtrl>().playGettingEffect();
  }

  private bool destoryBuildingsFlag = false;

  /// <summary>
  /// The time recorded here starts the 3-second wait before the bosses spawn in Update.
  /// </summary>
  private void destoryBuildings() {
    destoryBuildingsFlag = true;
    destoryBuildingsStartTime = Time.time;
  }
  private float destoryBuildingsStartTime = 0;
  

  /// <summary>
  /// After 2 s it sets clearFlag, resets the player's fever and saves score, gold and hunt count.
  /// It marks the next stage, shows the clear sprite and loads scLoading 5 s later, 7 s in all.
  /// </summary>
  IEnumerator _StageClear() {
    yield return new WaitForSeconds(2.0f);
    Utils.Log("_StageClear");
    clearFlag = true;
    if (!this.dataGoFlag) {
      if (player != null) {
        player.GetComponentInChildren<PlayerCtrl_Button>().resetFever();
      }
      Constants.SELECTED_STAGE_NAME = "scStage03";
      // A map colour state of 0 is raised to 1; other values stay as they are.
      if (loadingPlayer.GetComponent<LoadnigPlayer>().stageMapColorState == 0) loadingPlayer.GetComponent<LoadnigPlayer>().stageMapColorState = 1;
      loadingPlayer.GetComponent<LoadnigPlayer>().last_Score = score;
      loadingPlayer.GetComponent<LoadnigPlayer>().last_Gold = goldCount;
      loadingPlayer.GetComponent<LoadnigPlayer>().last_HuntCnt = huntingMonster;

      this.dataGoFlag = true;
    }
    Instantiate(stageClearSplite, new Vector3(0f, 0f, -4.8f), Quaternion.identity);
    this.StartCoroutine(pauseGame(5.0f));
  }

  IEnumerator pauseGame(float time) {
    yield return new WaitForSeconds(time);
    Application.LoadLevel("scLoading");
  }

  /// <summary>
  /// After 1.2 s it stops spawning, moves the player 1 unit deeper and slides the maps to x ≈ 5
  /// over 7 s. setMoveMapEnd waits the same 7 s to undo this.
  /// </summary>
  IEnumerator moveMap() {
    yield return new WaitForSeconds(1.2f);
    destoryBuildingsFlag = true;
    if (player == null) {
      player = GameObject.Find("Player");
    }
    player.GetComponentInChildren<PlayerCtrl_Button>().moveLeftSide(true);
    player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + 1.0f);
    moveMapFlag = true;
    Hashtable hash = new Hashtable();
    hash.Add("easetype", iTween.EaseType.easeOutQuart);
    hash.Add("position", new Vector3(4.995425f, 0, 0));
    hash.Add("time", 7.0f);
    iTween.MoveTo(maps, hash);
    this.StartCoroutine(this.setMoveMapEnd());
  }

  public bool moveMapFlag;

  IEnumerator setMoveMapEnd() {
    yield return new WaitForSeconds(7.0f);
    moveMapFlag = false;
    destoryBuildingsFlag = false;
    player.GetComponentInChildren<PlayerCtrl_Button>().moveLeftSide(false);
    player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z - 1.0f);
    // This switches the spawners to the Map2 arrays and turns off fish, boats and the mid-boss
    // spawn.
    mapChangeFlag = true;
  }

  /// <summary>
  /// Destroys enemy bullets and coins, and asks each monster to remove itself through
  /// MonsterCtrlSt2.
  /// </summary>
  void stageReset() {
    Utils.Log("reset start");
    GameObject[] coins = GameObject.FindGameObjectsWithTag("COIN");
    GameObject[] objs_bullet = GameObject.FindGameObjectsWithTag("MOB_BULLET_PARENT");
    GameObject[] objs_monster = GameObject.FindGameObjectsWithTag("MONSTER");

    if (objs_bullet.Length >= 1) {
      foreach (GameObject obj in objs_bullet) {
        Destroy(obj);
      }
    }
    if (coins.Length >= 1) {
      foreach (GameObject obj in coins) Destroy(obj);
    }
    if (objs_monster.Length >= 1) {
      foreach (GameObject obj in objs_monster) {
        obj.GetComponentInChildren<MonsterCtrlSt2>().DestoryObject();
      }
    }
  }
}
