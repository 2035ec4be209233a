// Scene builder of scPlayerRina: scPlayerRosy's scene with Rina's staff. Her shots carry a dust, left for a moment where
// they hit; in fever three shots fly a volley and a blast rises at the aim.
using UnityEngine;
using static SceneKit;

static class ScPlayerRina
{
	public static void Build()
	{
		ScPlayerRosy.Build("Rina", (ctrl, aim) =>
		{
			GameObject bullet = ctrl.bulletPrefab[0];
			bullet.GetComponent<BulletController>().myDust = Child<tk2dSprite>(bullet, "Dust").transform;
			ctrl.burningBulletPrefab = ScPlayerRosy.Bullet("RinaBurningBullet", "BULLET");
			ctrl.burningHitPrefab = ScPlayerRosy.Effect("RinaBurningHit");
		});
	}
}
