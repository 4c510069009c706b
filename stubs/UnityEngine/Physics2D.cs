// Stand-in for Unity's 2D physics: plain bodies, axis-aligned box colliders, contact and trigger messages, raycasts (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's 2D physics: Step moves each body, pushes dynamic bodies out of colliders
	/// that have no body, then compares overlapping pairs with the last step to send enter, stay
	/// and exit messages.
	/// </summary>
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1;
		public float mass = 1;
		public float drag;
		public bool isKinematic;
		[Obsolete] public bool fixedAngle;
		Vector2 force;
		float? targetRotation;
		internal Vector2 previous;

		public Vector2 position
		{
			get => transform.position;
			set => transform.position = new Vector3(value.x, value.y, transform.position.z);
		}
		public float rotation
		{
			get => transform.eulerAngles.z;
			set => transform.eulerAngles = new Vector3(0, 0, value);
		}
		public void AddForce(Vector2 f) => AddForce(f, ForceMode2D.Force);
		public void AddForce(Vector2 f, ForceMode2D mode)
		{
			if (isKinematic) return;
			if (mode == ForceMode2D.Impulse) velocity += f / mass;
			else force += f;
		}
		public void MoveRotation(float angle) => targetRotation = angle;

		internal void Step(float dt)
		{
			previous = position;
			if (!isKinematic)
			{
				velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
				velocity *= 1f / (1f + drag * dt);
			}
			force = Vector2.zero;
			position += velocity * dt;
#pragma warning disable 612
			if (targetRotation.HasValue) rotation = targetRotation.Value;
			else if (!fixedAngle && angularVelocity != 0) rotation += angularVelocity * dt;
#pragma warning restore 612
			targetRotation = null;
		}
	}

	// an axis-aligned box of size and offset (CircleCollider2D: of its radius)
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);
		internal virtual Vector2 Half => size * 0.5f;
		/// <summary>
		/// The box ignores the transform's rotation and scale, unlike Unity, which rotates and
		/// scales colliders with their transform.
		/// </summary>
		internal Vector2 Min => (Vector2)transform.position + offset - Half;
		internal Vector2 Max => (Vector2)transform.position + offset + Half;
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var rb = t.GetComponent<Rigidbody2D>();
					if (rb) return rb;
				}
				return null;
			}
		}
	}
	public class BoxCollider2D : Collider2D { }
	public class PolygonCollider2D : Collider2D { }
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 Half => new Vector2(radius, radius);
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit2D
	{
		/// <summary>
		/// Only collider and point are filled in; Unity's hit also gives normal, distance and
		/// fraction.
		/// </summary>
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> Colliders(List<Rigidbody2D> bodies = null)
		{
			var list = new List<Collider2D>();
			foreach (GameObject g in Engine.FindAllActive(g => true))
				foreach (Component c in g.components)
					if (c is Collider2D col && col.enabled) list.Add(col);
					else if (c is Rigidbody2D rb) bodies?.Add(rb);
			return list;
		}

		static bool Overlap(Collider2D a, Collider2D b, float eps)
		{
			Vector2 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x < bmax.x + eps && bmin.x < amax.x + eps && amin.y < bmax.y + eps && bmin.y < amax.y + eps;
		}

		internal static void Step(float dt)
		{
			var bodies = new List<Rigidbody2D>();
			List<Collider2D> cols = Colliders(bodies);
			foreach (Rigidbody2D rb in bodies) rb.Step(dt);

			var owner = new Dictionary<Collider2D, Rigidbody2D>();
			foreach (Collider2D c in cols) owner[c] = c.attachedRigidbody;

			// a moving body meets a collider that has no body: it stops at its side (rests on its top)
			foreach (Collider2D c in cols)
			{
				// Two bodies never push each other apart here, unlike Unity; between them only
				// messages are sent.
				Rigidbody2D rb = owner[c];
				if (rb == null || rb.isKinematic || c.isTrigger) continue;
				foreach (Collider2D s in cols)
					if (owner[s] == null && !s.isTrigger && Overlap(c, s, 0)) Resolve(rb, c, s);
			}

			int n = cols.Count;
			var min = new Vector2[n];
			var max = new Vector2[n];
			var body = new Rigidbody2D[n];
			for (int i = 0; i < n; i++) { min[i] = cols[i].Min; max[i] = cols[i].Max; body[i] = owner[cols[i]]; }
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < n; i++)
			{
				if (body[i] == null) continue;
				for (int j = 0; j < n; j++)
				{
					if (j == i || body[j] == body[i] || body[j] != null && j < i) continue;
					if (!(min[i].x < max[j].x + 0.01f && min[j].x < max[i].x + 0.01f && min[i].y < max[j].y + 0.01f && min[j].y < max[i].y + 0.01f)) continue;
					bool trigger = cols[i].isTrigger || cols[j].isTrigger;
					if (trigger || !body[i].isKinematic || body[j] != null && !body[j].isKinematic) now.Add(i < j ? (cols[i], cols[j]) : (cols[j], cols[i]));
				}
			}
			foreach (var p in now) Message(p, contacts.Contains(p) ? "Stay2D" : "Enter2D");
			foreach (var p in contacts)
				if (!now.Contains(p)) Message(p, "Exit2D");
			contacts = now;
		}

		static void Resolve(Rigidbody2D rb, Collider2D c, Collider2D s)
		{
			Vector2 move = rb.position - rb.previous, min = c.Min - move, max = c.Max - move;
			Vector2 pos = rb.position, v = rb.velocity;
			if (min.y >= s.Max.y - 0.05f) { pos.y += s.Max.y - c.Min.y; if (v.y < 0) v.y = 0; }
			else if (max.y <= s.Min.y + 0.05f) { pos.y -= c.Max.y - s.Min.y; if (v.y > 0) v.y = 0; }
			else if (max.x <= s.Min.x + 0.05f) { pos.x -= c.Max.x - s.Min.x; if (v.x > 0) v.x = 0; }
			else if (min.x >= s.Max.x - 0.05f) { pos.x += s.Max.x - c.Min.x; if (v.x < 0) v.x = 0; }
			rb.position = pos;
			rb.velocity = v;
		}

		static void Message((Collider2D a, Collider2D b) p, string phase)
		{
			bool trigger = p.a.isTrigger || p.b.isTrigger;
			Deliver(p.a, p.b, trigger, phase);
			Deliver(p.b, p.a, trigger, phase);
		}

		static void Deliver(Collider2D to, Collider2D other, bool trigger, string phase)
		{
			if (!to || !to.gameObject.activeInHierarchy) return;
			object arg = trigger ? other : new Collision2D { collider = other };
			foreach (Component c in to.gameObject.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Engine.Call(mb, (trigger ? "OnTrigger" : "OnCollision") + phase, arg);
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => Raycast(origin, direction, distance, ~4);
		// the nearest collider on the layers of the mask that the ray meets; a ray that starts inside one hits it there
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hit = new RaycastHit2D();
			if (direction.sqrMagnitude == 0 || distance <= 0) return hit;
			Vector2 d = direction.normalized;
			float best = distance;
			foreach (Collider2D c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t0 = 0, t1 = best;
				Vector2 min = c.Min, max = c.Max;
				if (!Slab(origin.x, d.x, min.x, max.x, ref t0, ref t1) || !Slab(origin.y, d.y, min.y, max.y, ref t0, ref t1)) continue;
				if (hit.collider == null || t0 < best)
				{
					best = t0;
					hit = new RaycastHit2D { collider = c, point = origin + d * t0 };
				}
			}
			return hit;
		}

		static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
		{
			if (d == 0) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			if (a > b) (a, b) = (b, a);
			t0 = Math.Max(t0, a);
			t1 = Math.Min(t1, b);
			return t0 <= t1;
		}
	}
}
