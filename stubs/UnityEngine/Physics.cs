// Stand-in for Unity: box colliders, raycasts, the camera's screen rays and Rigidbody. No physics engine.
namespace UnityEngine
{
	/// <summary>A box of the given size around its object's world position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 min, max;
		internal void Bounds()
		{
			Vector3 position = transform.position;
			min = position - size / 2;
			max = position + size / 2;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest active collider on the ray; one that holds the ray's start is passed over.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float best = maxDistance;
			foreach (Collider c in Engine.colliders)
			{
				if (!c.gameObject.activeInHierarchy) continue;
				c.Bounds();
				Vector3 min = c.min, max = c.max;
				float enter = 0, exit = best;
				if (Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref enter, ref exit)
					&& Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref enter, ref exit)
					&& Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref enter, ref exit)
					&& enter > 0)
				{
					best = enter;
					hitInfo = new RaycastHit { point = ray.GetPoint(enter), transform = c.transform, distance = enter };
				}
			}
			return hitInfo.transform != null;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
		{
			if (direction == 0) return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			enter = System.Math.Max(enter, System.Math.Min(t1, t2));
			exit = System.Math.Min(exit, System.Math.Max(t1, t2));
			return enter <= exit;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>A perspective ray through a screen point (origin at the bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			var local = new Vector3((2 * position.x / Screen.width - 1) * h * Screen.width / Screen.height, (2 * position.y / Screen.height - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
	}
}
