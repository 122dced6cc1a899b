// Stand-in for Unity's 2D physics (UnityEngine): bodies under gravity, overlap tests and the enter messages.
// No collision response, except a bounce for a body the host gives bounciness.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		// Host side: the share of vertical speed kept on a bounce (Unity's physics material).
		public float bounciness;

		/// <summary>
		/// Adds force times the step without dividing by mass, while Unity's default
		/// ForceMode2D.Force changes velocity by force / mass * time.
		/// </summary>
		public void AddForce(Vector2 force) { velocity = velocity + force * Host.FixedStep; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal readonly long id = Host.NextId();

		internal Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
		internal virtual Vector2 extents { get { return Vector2.zero; } }

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector2 ea = extents, eb = other.extents;
			return Mathf.Abs(a.x - b.x) <= ea.x + eb.x && Mathf.Abs(a.y - b.y) <= ea.y + eb.y;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 extents { get { return size * 0.5f; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		/// <summary>
		/// A circle is tested as the square around it, so two circles meeting corner to corner
		/// overlap in this stub but not in Unity.
		/// </summary>
		internal override Vector2 extents { get { return new Vector2(radius, radius); } }
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		/// <summary>
		/// Gravity is fixed in this stub, while Unity's Physics2D.gravity is a settable property.
		/// </summary>
		public static readonly Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<(long, long)> touching = new HashSet<(long, long)>();

		internal static void Step(float dt)
		{
			List<GameObject> live = Host.objects.Where(o => o.awoken && o.Alive && o.activeInHierarchy).ToList();
			foreach (Rigidbody2D body in live.SelectMany(o => o.components.OfType<Rigidbody2D>()))
			{
				body.velocity = body.velocity + gravity * (body.gravityScale * dt);
				body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
			}
			List<Collider2D> colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			HashSet<(long, long)> now = new HashSet<(long, long)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !a.Overlaps(b)) continue;
					(long, long) key = (a.id, b.id);
					now.Add(key);
					if (touching.Contains(key) || !a.Alive || !b.Alive) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Notify(a, "OnTriggerEnter2D", b);
						Notify(b, "OnTriggerEnter2D", a);
					}
					else
					{
						Bounce(ra); Bounce(rb);
						Notify(a, "OnCollisionEnter2D", new Collision2D { collider = b });
						Notify(b, "OnCollisionEnter2D", new Collision2D { collider = a });
					}
				}
			touching = now;
		}

		static void Bounce(Rigidbody2D body)
		{
			if (body != null && body.bounciness > 0) body.velocity = new Vector2(body.velocity.x, -body.velocity.y * body.bounciness);
		}

		// To the collider's object and to its rigidbody's object.
		static void Notify(Collider2D c, string message, object other)
		{
			Rigidbody2D body = c.attachedRigidbody;
			foreach (GameObject o in new[] { c.gameObject, body == null ? null : body.gameObject }.Distinct())
				if (o != null)
					foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
						if (b.Running) Host.Call(b, message, other);
		}
	}
}
