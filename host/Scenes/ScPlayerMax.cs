// Scene builder of scPlayerMax: scPlayerRosy's scene with Max's bow. His arrows fly two by two; in fever three burning
// arrows leave the bow at once.
using UnityEngine;

static class ScPlayerMax
{
	public static void Build()
	{
		ScPlayerRosy.Build("Max", (ctrl, aim) =>
		{
			ctrl.burningBulletPrefab = ScPlayerRosy.Bullet("MaxBurningArrow", "BULLET");
			ctrl.burningHitPrefab = ctrl.burningBulletPrefab;
		});
	}
}
