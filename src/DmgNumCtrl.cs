using UnityEngine;

/// <summary>
/// Create on 2014/08/25
/// 피격당한 데미지 Number 표시 컨트롤러
/// </summary>
public class DmgNumCtrl : MonoBehaviour {
	
	/// <summary>
	/// The text.
	/// </summary>
	public tk2dTextMesh text;
	// Use this for initialization
	void Start () {
		
		// Integer Range excludes the upper bound, so rnd is -3 to 2: tilt -30 to 20 degrees,
		// sideways push -30 to 20.
		int rnd = Random.Range(-3, 3);
		
		transform.rotation = Quaternion.Euler(0,0, 10 * rnd);
		// z -4 places the number in front of the scene objects.
		transform.position = new Vector3(transform.position.x, transform.position.y, -4f);
		gameObject.rigidbody.AddForce(new Vector3(0.1f * rnd, 1, 0) * 100);
	}
	
	/// <summary>
	/// Sets the number.
	/// 피격당한 데미지 Number 표시
	/// </summary>
	/// <param name="damage">Damage taken, shown as is.</param>
	public void setNum(int damage){
		
		text.text = damage+"";
		text.Commit();
	}
}
