// Scene builder of scPlayerRyn: scPlayerRosy's scene with Ryn's sword. Her sword scars slide to the aim (SwordScarCtrl)
// and leave a scar there (RynScarCtrl), as her fever shots do; the fever's start sparks at the aim (RynBurnAimSparkCtrl).
using UnityEngine;
using static SceneKit;

static class ScPlayerRyn
{
	public static void Build()
	{
		ScPlayerRosy.Build("Ryn", (ctrl, aim) =>
		{
			GameObject sword = Prefab("RynSwordScar");
			sword.tag = "BULLET";
			Add<tk2dSprite>(sword);
			Add<Rigidbody>(sword).useGravity = false;
			Add<BoxCollider>(sword).size = new Vector3(0.05f, 0.05f, 0.05f);
			Add<AudioSource>(sword);
			Add<SwordScarCtrl>(sword).soundFX = new AudioClip[] { new AudioClip(), new AudioClip() };
			ctrl.bulletPrefab = new GameObject[] { sword, sword, sword, sword };
			ctrl.burningHitPrefab = ScPlayerRosy.Bullet("FeverBuletPrefab", "BULLET");

			GameObject spark = Prefab("RynBurnAimSpark");
			Add<tk2dAnimatedSprite>(spark);
			Add<RynBurnAimSparkCtrl>(spark);
			ctrl.burningPrefab = spark;

			GameObject scar = Prefab("RynScar");
			RynScarCtrl scarCtrl = Add<RynScarCtrl>(scar);
			scarCtrl.trail = Child<tk2dAnimatedSprite>(scar, "Trail").gameObject;
			scarCtrl.muk = Child<tk2dAnimatedSprite>(scar, "Muk").gameObject;
			scarCtrl.pp = Child<tk2dAnimatedSprite>(scar, "PP").gameObject;
			aim.rynScarPrefab = scar;
		});
	}
}
