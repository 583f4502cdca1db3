// Stand-in for the Unity engine's 2D physics: bodies keep their state and move by their velocity
// each frame (no gravity and no solver); colliders answer point and ray queries in world space.
// Contacts are not found here: the host sends them (Host.Trigger, Host.Collide).
using System;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public bool isKinematic { get; set; }
		public float gravityScale { get; set; } = 1;
		public bool fixedAngle { get; set; }
		public float mass { get; set; } = 1;

		/// <summary>The body's place is its object's; setting it keeps the object's z.</summary>
		public Vector2 position
		{
			get => transform.position;
			set => transform.position = new Vector3(value.x, value.y, transform.position.z);
		}

		/// <summary>A force changes the velocity by force / mass over one physics step.</summary>
		public void AddForce(Vector2 force) => velocity += force / mass * Time.fixedDeltaTime;
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		/// <summary>The world box around the collider.</summary>
		public abstract Bounds bounds { get; }
		public abstract bool OverlapPoint(Vector2 point);
		protected Vector3 Center => transform.TransformPoint(offset);
		protected Vector3 Scale => new Vector3(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y), 1);

		/// <summary>How far along the segment the collider is first met, or -1.</summary>
		internal virtual float Hit(Vector2 origin, Vector2 dir, float length)
		{
			Bounds b = bounds;
			float tMin = 0, tMax = length;
			for (int axis = 0; axis < 2; axis++)
			{
				float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? dir.x : dir.y;
				float lo = axis == 0 ? b.min.x : b.min.y, hi = axis == 0 ? b.max.x : b.max.y;
				if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) return -1; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
				if (tMin > tMax) return -1;
			}
			return tMin;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		public override Bounds bounds => new Bounds(Center, Vector3.Scale(new Vector3(size.x, size.y, 0), Scale));
		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 local = transform.InverseTransformPoint(point) - (Vector3)offset;
			return Math.Abs(local.x) <= size.x / 2 && Math.Abs(local.y) <= size.y / 2;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
		float WorldRadius => radius * Math.Max(Scale.x, Scale.y);
		public override Bounds bounds => new Bounds(Center, new Vector3(2 * WorldRadius, 2 * WorldRadius, 0));
		public override bool OverlapPoint(Vector2 point) => ((Vector2)Center - point).magnitude <= WorldRadius;
		internal override float Hit(Vector2 origin, Vector2 dir, float length)
		{
			Vector2 m = origin - (Vector2)Center;
			float b = m.x * dir.x + m.y * dir.y, c = m.sqrMagnitude - WorldRadius * WorldRadius;
			if (c <= 0) return 0;
			float disc = b * b - c;
			if (disc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc);
			return t >= 0 && t <= length ? t : -1;
		}
	}

	/// <summary>What a collision message carries: the other object.</summary>
	public class Collision2D
	{
		internal Collision2D(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
		public Collider2D collider => gameObject.GetComponent<Collider2D>();
		public Rigidbody2D rigidbody => gameObject.GetComponent<Rigidbody2D>();
		public Transform transform => gameObject.transform;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		/// <summary>Every layer but Ignore Raycast (2), as in Unity.</summary>
		public const int DefaultRaycastLayers = ~4;

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
			Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers);
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hit = new RaycastHit2D();
			float best = float.PositiveInfinity;
			Vector2 dir = direction.sqrMagnitude > 0 ? direction / direction.magnitude : Vector2.zero;
			foreach (GameObject go in Host.Live().Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0))
				foreach (Collider2D c in go.components.OfType<Collider2D>().Where(c => c.enabled))
				{
					float t = dir == Vector2.zero ? (c.OverlapPoint(origin) ? 0 : -1) : c.Hit(origin, dir, distance);
					if (t < 0 || t >= best) continue;
					best = t;
					hit = new RaycastHit2D { collider = c };
				}
			return hit;
		}
	}
}
