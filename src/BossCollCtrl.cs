/*
 * Forwards targeting checks and hits to the MonsterCtrl on the assigned boss object. That
 * MonsterCtrl is fetched once in Start, so boss must be set before Start runs.
 */
using UnityEngine;

public class BossCollCtrl : MonoBehaviour {
	
	public GameObject boss;
	private MonsterCtrl bossMonCtrl;
	
	// Use this for initialization
	void Start () {
		
		bossMonCtrl = boss.GetComponent<MonsterCtrl>();
		
	}
	
	public bool isTargetPossible(){
		return bossMonCtrl.isTargetPossible();
	}
	
	public void HitMonster(int dmg , bool isCritical, bool isActiveSkill){
		bossMonCtrl.HitMonster(dmg, isCritical, isActiveSkill);
	}
	
	public MonsterCtrl getMonsterCtrl(){
		return bossMonCtrl;
	}
}
