// Stand-in for the Unity engine's rendering parts, kept as plain state (Camera, renderers, Sprite,
// Light, Animator, Canvas), and for its 2D physics, plain and with no solver: bodies fall and move by
// their velocity, boxes report trigger and collision entries, and solid ground stops bodies.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Host.All<Camera>())
					if (c.tag == "MainCamera") return c;
				return null;
			}
		}
	}

	/// <summary>A blank placeholder image; only its name tells it apart.</summary>
	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TrailRenderer : Renderer
	{
		public float startWidth, endWidth;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Canvas : Behaviour
	{
		public string sortingLayerName;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; bools.TryGetValue(name, out value); return value; }
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		/// <summary>
		/// angularVelocity is stored, but Step never turns a body by it, unlike Unity.
		/// </summary>
		public float angularVelocity, mass = 1, gravityScale = 1;
		public bool isKinematic;
		internal Vector3 before;

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
	}

	/// <summary>An axis-aligned box, scaled by its object's lossyScale.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal Vector3 center, half;

		internal void Place()
		{
			Vector3 scale = transform.lossyScale;
			center = transform.position + Vector3.Mul(scale, offset);
			half = new Vector3(Mathf.Abs(size.x * scale.x) / 2, Mathf.Abs(size.y * scale.y) / 2, 0);
		}

		internal bool Overlaps(BoxCollider2D other)
		{
			return Mathf.Abs(center.x - other.center.x) < half.x + other.half.x && Mathf.Abs(center.y - other.center.y) < half.y + other.half.y;
		}
	}

	public class Collision2D
	{
		public Transform transform { get; internal set; }
	}

	static class Physics2D
	{
		const float Gravity = -9.81f;
		static HashSet<long> touching = new HashSet<long>();

		internal static void Reset() { touching.Clear(); }

		/// <summary>One step: gravity and motion, then entry messages, then solid ground puts bodies back.</summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody2D body in Host.All<Rigidbody2D>())
			{
				body.before = body.transform.position;
				if (!body.isKinematic) body.velocity.y += Gravity * body.gravityScale * dt;
				body.transform.position += (Vector3)body.velocity * dt;
			}

			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			foreach (BoxCollider2D box in Host.All<BoxCollider2D>())
				if (box.enabled)
				{
					box.Place();
					boxes.Add(box);
				}
			Rigidbody2D[] bodies = boxes.ConvertAll(b => b.GetComponentInParent<Rigidbody2D>()).ToArray();

			HashSet<long> now = new HashSet<long>();
			List<int[]> entries = new List<int[]>();
			for (int i = 0; i < boxes.Count; i++)
			{
				if (bodies[i] == null) continue;
				for (int j = 0; j < boxes.Count; j++)
				{
					if (ReferenceEquals(bodies[j], bodies[i]) || bodies[j] != null && j < i || !boxes[i].Overlaps(boxes[j])) continue;
					long key = (long)System.Math.Min(boxes[i].id, boxes[j].id) << 32 | (long)System.Math.Max(boxes[i].id, boxes[j].id);
					now.Add(key);
					if (!touching.Contains(key)) entries.Add(new[] { i, j });
				}
			}
			touching = now;

			// Only entry messages are sent; Unity also sends Stay and Exit messages, which no step
			// here produces.
			foreach (int[] e in entries)
			{
				BoxCollider2D a = boxes[e[0]], b = boxes[e[1]];
				bool trigger = a.isTrigger || b.isTrigger;
				Enter(a, bodies[e[0]], b, bodies[e[1]], trigger);
				Enter(b, bodies[e[1]], a, bodies[e[0]], trigger);
			}

			for (int i = 0; i < boxes.Count; i++)
			{
				if (bodies[i] == null || boxes[i].isTrigger) continue;
				boxes[i].Place();
				for (int j = 0; j < boxes.Count; j++)
					if (bodies[j] == null && !boxes[j].isTrigger && boxes[i].Overlaps(boxes[j]))
					{
						// Instead of resolving the contact as Unity's solver does, the body goes
						// back to where this step began and loses all velocity, sideways too;
						// boxes that have bodies never block one another.
						bodies[i].transform.position = bodies[i].before;
						bodies[i].velocity = new Vector2(0, 0);
					}
			}
		}

		static void Enter(BoxCollider2D box, Rigidbody2D body, BoxCollider2D other, Rigidbody2D otherBody, bool trigger)
		{
			object arg = other;
			if (!trigger) arg = new Collision2D { transform = otherBody != null ? otherBody.transform : other.transform };
			string message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
			Host.Send(box.gameObject, message, arg);
			if (body != null && body.gameObject != box.gameObject) Host.Send(body.gameObject, message, arg);
		}
	}
}
