/*
 * Monsters inside this trigger cannot be targeted until they leave; enemy bullets that enter it
 * are destroyed.
 */
using UnityEngine;

public class MapWallCtrl : MonoBehaviour {

  void OnTriggerEnter(Collider other) {
    if (other.tag == "MONSTER") {
      other.GetComponentInChildren<MonsterCtrlSt2>().setTargetPossible(false);
    } else if (other.tag == "MOB_BULLET") {
      Destroy(other.gameObject);
    }
  }
  void OnTriggerExit(Collider other) {
    if (other.tag == "MONSTER") {
      other.GetComponentInChildren<MonsterCtrlSt2>().setTargetPossible(true);
    } 
  }
}
