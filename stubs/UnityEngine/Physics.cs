// Stand-in for UnityEngine's physics: box colliders, triggers and collisions by overlap, rigidbody motion, raycasts.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force }

	public class Collider : Component
	{
		public bool enabled = true;
		internal bool isTrigger;

		// World box: a BoxCollider's center and size, otherwise a unit box, scaled by the object.
		internal virtual Bounds WorldBounds()
		{
			Vector3 s = transform.lossyScale;
			return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
		}
		internal bool Live { get { return !destroyed && enabled && go.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		internal Vector3 center;
		internal Vector3 size = Vector3.one;

		internal override Bounds WorldBounds()
		{
			Vector3 s = transform.lossyScale;
			return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)));
		}
	}

	public class Collision
	{
		internal Collision(Collider other) { collider = other; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;

		// A unit mass: a force acts over one step.
		public void AddForce(Vector3 force) { velocity = velocity + force * Engine.STEP; }
		public void AddForce(Vector3 force, ForceMode mode) { AddForce(force); }
		/// <summary>
		/// The position is ignored, so no torque results, unlike Unity, where a force away from the
		/// centre of mass also spins the body.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
	}

	public struct RaycastHit
	{
		internal Collider hitCollider;
		public Collider collider { get { return hitCollider; } }
		public Transform transform { get { return hitCollider == null ? null : hitCollider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset() { touching.Clear(); }

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.LiveObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).Live) list.Add((Collider)c);
			return list;
		}

		// One step: bodies move, then pairs that start to overlap get OnTriggerEnter / OnCollisionEnter, pairs that part OnTriggerExit.
		internal static void Simulate()
		{
			float dt = Engine.deltaTime;
			foreach (GameObject go in Engine.LiveObjects())
			{
				Rigidbody body = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
				if (body == null || body.isKinematic) continue;
				if (body.useGravity) body.velocity = body.velocity + gravity * dt;
				go.transform.position = go.transform.position + body.velocity * dt;
			}
			List<Collider> all = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.go == b.go || !a.WorldBounds().Intersects(b.WorldBounds())) continue;
					bool bodies = a.go.GetComponent<Rigidbody>() != null || b.go.GetComponent<Rigidbody>() != null;
					// A trigger overlap is reported here even when neither side has a Rigidbody,
					// unlike Unity, which sends trigger messages only when one of the pair has a
					// Rigidbody.
					if (!a.isTrigger && !b.isTrigger && !bodies) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Engine.SendToObject(a.go, "OnTriggerEnter", b);
						Engine.SendToObject(b.go, "OnTriggerEnter", a);
					}
					else
					{
						// Nothing separates the bodies or changes their velocity here, unlike
						// Unity's collision response.
						Engine.SendToObject(a.go, "OnCollisionEnter", new Collision(b));
						Engine.SendToObject(b.go, "OnCollisionEnter", new Collision(a));
					}
				}
			// Only pairs that include a trigger get an exit message here, unlike Unity, which also
			// sends OnCollisionExit when two colliding bodies part.
			foreach (KeyValuePair<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && (pair.Key.isTrigger || pair.Value.isTrigger))
				{
					if (!pair.Key.destroyed && !pair.Value.destroyed)
					{
						Engine.SendToObject(pair.Key.go, "OnTriggerExit", pair.Value);
						Engine.SendToObject(pair.Value.go, "OnTriggerExit", pair.Key);
					}
				}
			touching = now;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }

		// The nearest live collider whose box the ray crosses within the distance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in Colliders())
			{
				Bounds b = c.WorldBounds();
				if (b.Contains(origin)) continue;	// a ray that starts inside a collider does not hit it
				float near = 0, far = best;
				if (!Slab(origin.x, d.x, b.min.x, b.max.x, ref near, ref far)) continue;
				if (!Slab(origin.y, d.y, b.min.y, b.max.y, ref near, ref far)) continue;
				if (!Slab(origin.z, d.z, b.min.z, b.max.z, ref near, ref far)) continue;
				best = near;
				hitInfo.hitCollider = c;
			}
			return hitInfo.hitCollider != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (d == 0) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
			if (t1 > near) near = t1;
			if (t2 < far) far = t2;
			return near <= far;
		}
	}
}
