// Stands in for Unity's physics (the engine can't be had here): axis-aligned boxes, raycasts,
// trigger events and layer pairs switched off.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true, isTrigger;
		internal abstract void Bounds(out Vector3 min, out Vector3 max);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale, c = transform.position + Vector3.Scale(scale, center), s = Vector3.Scale(scale, size) / 2;
			s = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			min = c - s;
			max = c + s;
		}
	}

	public class Collision { }

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) ignored.Add(Pair(layer1, layer2)); else ignored.Remove(Pair(layer1, layer2));
		}

		static (int, int) Pair(int layer1, int layer2) => (System.Math.Min(layer1, layer2), System.Math.Max(layer1, layer2));

		static IEnumerable<Collider> Colliders() =>
			Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed);

		// The nearest collider the ray meets, passing over any that holds the origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			// Enabled colliders on any layer are tested, while Unity's default layer mask leaves
			// out the Ignore Raycast layer.
			foreach (Collider c in Colliders())
			{
				c.Bounds(out Vector3 min, out Vector3 max);
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				float near = 0, far = float.MaxValue;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= o[i] > lo[i] && o[i] < hi[i];
					if (d[i] == 0)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) far = -1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (!inside && near <= far && near <= hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider is not null;
		}

		// Once a fixed step: OnTriggerEnter / OnTriggerExit to both objects when a pair with a
		// trigger starts or stops overlapping.
		internal static void Triggers()
		{
			var now = new HashSet<(Collider, Collider)>();
			var all = Colliders().OrderBy(c => c.id).ToList();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// No Rigidbody is required here, while Unity sends trigger messages only when
					// one of the two objects has a Rigidbody.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || ignored.Contains(Pair(a.gameObject.layer, b.gameObject.layer)))
						continue;
					a.Bounds(out Vector3 amin, out Vector3 amax);
					b.Bounds(out Vector3 bmin, out Vector3 bmax);
					if (amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z)
						now.Add((a, b));
				}
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
			{
				Host.Send(a.gameObject, "OnTriggerEnter", b);
				Host.Send(b.gameObject, "OnTriggerEnter", a);
			}
			foreach (var (a, b) in touching.Where(p => !now.Contains(p) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy).ToList())
			{
				Host.Send(a.gameObject, "OnTriggerExit", b);
				Host.Send(b.gameObject, "OnTriggerExit", a);
			}
			touching = now;
		}
	}
}
