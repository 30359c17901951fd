// Stand-in for Unity 4's engine (not Unity's code): rays and lines against axis-aligned boxes.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		const float Edge = 0.001f;

		// The box a collider takes in the world: BoxCollider size times localScale, rotation ignored.
		internal static (Vector3 min, Vector3 max) Bounds(Collider c)
		{
			Vector3 s = ((BoxCollider)c).size, l = c.transform.localScale, p = c.transform.position;
			var half = new Vector3(Math.Abs(s.x * l.x) / 2, Math.Abs(s.y * l.y) / 2, Math.Abs(s.z * l.z) / 2);
			return (p - half, p + half);
		}

		static bool Holds((Vector3 min, Vector3 max) b, Vector3 p) =>
			p.x >= b.min.x - Edge && p.x <= b.max.x + Edge && p.y >= b.min.y - Edge && p.y <= b.max.y + Edge
			&& p.z >= b.min.z - Edge && p.z <= b.max.z + Edge;

		// Where along origin + t * direction (t from 0 to maxT) the line enters the box, or null.
		static float? Enter((Vector3 min, Vector3 max) b, Vector3 o, Vector3 d, float maxT)
		{
			float near = 0, far = maxT;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { b.min.x, b.min.y, b.min.z }, maxs = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return null;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return null;
			}
			return near;
		}

		static RaycastHit? Nearest(Vector3 origin, Vector3 direction, float maxT, bool skipHolders)
		{
			RaycastHit? best = null;
			foreach (Collider c in Engine.Colliders())
			{
				var b = Bounds(c);
				if (skipHolders && Holds(b, origin)) continue;
				float? t = Enter(b, origin, direction, maxT);
				if (t != null && (best == null || t < best.Value.distance))
					best = new RaycastHit { collider = c, distance = t.Value };
			}
			return best;
		}

		// Hits any collider that does not hold the line's start.
		public static bool Linecast(Vector3 start, Vector3 end) => Nearest(start, end - start, 1, true) != null;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			Vector3 d = ray.direction;
			float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			RaycastHit? hit = Nearest(ray.origin, d * (1 / length), distance, false);
			hitInfo = hit ?? default;
			return hit != null;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			var p = Bounds(a);
			var q = Bounds(b);
			return p.min.x < q.max.x && q.min.x < p.max.x && p.min.y < q.max.y && q.min.y < p.max.y && p.min.z < q.max.z && q.min.z < p.max.z;
		}
	}
}
