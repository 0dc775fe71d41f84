// Stand-in for Unity's UnityEngine, not Unity: Camera, 2D colliders, Rigidbody2D motion, trigger
// contacts (OnTriggerEnter2D when two colliders begin to overlap and one has a body) and Raycast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject root in Engine.roots)
					foreach (Camera camera in root.GetComponentsInChildren<Camera>())
						if (camera.tag == "MainCamera" && camera.gameObject.live) return camera;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize * 2f / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public Vector2 offset;
		public bool isTrigger;

		internal Vector2 center
		{
			get { Vector3 s = transform.lossyScale; return (Vector2) transform.position + new Vector2(offset.x * s.x, offset.y * s.y); }
		}

		internal Vector2 half
		{
			get { Vector3 s = transform.lossyScale; Vector2 e = extents; return new Vector2(Math.Abs(e.x * s.x), Math.Abs(e.y * s.y)); }
		}

		internal abstract Vector2 extents { get; }
		internal virtual bool round { get { return false; } }

		internal Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D>();
					if (body != null) return body;
				}
				return null;
			}
		}

		internal bool overlaps(Collider2D other)
		{
			Vector2 d = other.center - center;
			if (round && other.round)
			{
				float r = half.x + other.half.x;
				return d.x * d.x + d.y * d.y < r * r;
			}
			if (!round && !other.round)
				return Math.Abs(d.x) < half.x + other.half.x && Math.Abs(d.y) < half.y + other.half.y;
			Collider2D circle = round ? this : other, box = round ? other : this;
			Vector2 rel = circle.center - box.center;
			float nx = Math.Max(-box.half.x, Math.Min(box.half.x, rel.x)), ny = Math.Max(-box.half.y, Math.Min(box.half.y, rel.y));
			float dx = rel.x - nx, dy = rel.y - ny;
			return dx * dx + dy * dy < circle.half.x * circle.half.x;
		}

		internal bool contains(Vector2 point)
		{
			Vector2 d = point - center;
			return round ? d.x * d.x + d.y * d.y <= half.x * half.x : Math.Abs(d.x) <= half.x && Math.Abs(d.y) <= half.y;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 extents { get { return size / 2f; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 extents { get { return new Vector2(radius, radius); } }
		internal override bool round { get { return true; } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public float mass = 1f;
		public bool isKinematic;
		internal Vector2 force;

		/// <summary>A force for the next physics step: velocity then grows by force × fixedDeltaTime / mass.</summary>
		public void AddForce(Vector2 force) { this.force += force; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D
	{
		internal static readonly List<Collider2D> colliders = new List<Collider2D>();
		internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
		private static HashSet<(Collider2D, Collider2D)> _contacts = new HashSet<(Collider2D, Collider2D)>();

		public static Vector2 gravity = new Vector2(0, -9.81f);

		/// <summary>Only the zero direction is used: the collider under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D { collider = colliders.FirstOrDefault(c => c.enabled && c.gameObject.live && c.contains(origin)) };
		}

		internal static void step()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody2D body in bodies.ToArray())
			{
				if (body.isKinematic || !body.gameObject.live || dt == 0) continue;
				body.velocity += body.force * Time.fixedDeltaTime / body.mass + gravity * body.gravityScale * dt;
				body.force = Vector2.zero;
				body.transform.position += (Vector3) (body.velocity * dt);
			}

			Collider2D[] live = colliders.Where(c => c.enabled && c.gameObject.live && !Engine.doomed(c)).ToArray();
			Rigidbody2D[] owners = live.Select(c => c.attachedRigidbody).ToArray();
			HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> began = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
				{
					// isTrigger is never read, so every overlapping pair gets OnTriggerEnter2D and
					// no pair pushes apart. In Unity, two solid colliders collide instead.
					if (owners[i] == null && owners[j] == null || owners[i] != null && owners[i] == owners[j]) continue;
					if (live[i].gameObject == live[j].gameObject || !live[i].overlaps(live[j])) continue;
					contacts.Add((live[i], live[j]));
					if (!_contacts.Contains((live[i], live[j]))) began.Add((live[i], live[j]));
				}
			_contacts = contacts;
			// Only OnTriggerEnter2D is sent, and a pair that stops overlapping is dropped without
			// a message. Unity also sends OnTriggerStay2D and OnTriggerExit2D.
			foreach (var (a, b) in began)
			{
				trigger(a, b);
				trigger(b, a);
			}
		}

		private static void trigger(Collider2D self, Collider2D other)
		{
			if (self == null || other == null) return;
			foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
				if (!script.destroyed) Engine.send(script, "OnTriggerEnter2D", other);
		}
	}
}
