// Stand-in for the Unity engine's physics: rigidbodies move by their velocity, colliders are boxes
// aligned to the axes, overlaps send the trigger and collision messages, and Raycast finds the
// nearest box. A moving body is pushed out of a fixed box it overlaps, along the axis of least
// overlap, and sent back from it times the boxes' average bounciness; no friction, no rotation
// from contacts, no contacts of two moving bodies.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum PhysicMaterialCombine { Average, Minimum, Multiply, Maximum }

	public class PhysicMaterial : Object
	{
		public float bounciness;
		public PhysicMaterialCombine frictionCombine;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>The box's size in the object's own scale (the host's setting).</summary>
		public Vector3 size = Vector3.one;
		PhysicMaterial m_material;

		public PhysicMaterial material
		{
			get { return m_material ?? (m_material = new PhysicMaterial()); }
			set { m_material = value; }
		}

		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, size);
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null)
						return r;
				}
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1;
		public bool isKinematic;
		Vector3 force, torque;

		public void AddForce(Vector3 f) { force += f; }
		public void AddTorque(Vector3 t) { torque += t; }
		public bool IsSleeping() { return velocity == Vector3.zero && angularVelocity == Vector3.zero; }
		public void WakeUp() { }

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += force / mass * dt;
				angularVelocity += torque / mass * dt;
				transform.position += velocity * dt;
				float turn = angularVelocity.magnitude * dt * 180f / Mathf.PI;
				if (turn > 0)
					transform.rotation = Quaternion.AngleAxis(turn, angularVelocity) * transform.rotation;
			}
			force = torque = Vector3.zero;
		}
	}

	public class Collision
	{
		public Collider collider;
		public Rigidbody rigidbody;
		public GameObject gameObject;
		public Vector3 impactForceSum;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { touching.Clear(); }

		internal static IEnumerable<Collider> Colliders()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>())
				.Where(c => c.enabled && !c.destroyed).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Colliders())
			{
				float d;
				if (c.bounds.IntersectRay(ray, out d) && d < hit.distance)
					hit = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
			}
			return hit.collider != null;
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
				r.Step(dt);

			Collider[] all = Colliders().ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
			{
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.isTrigger && b.isTrigger || a.attachedRigidbody == null && b.attachedRigidbody == null ||
						a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody || !a.bounds.Intersects(b.bounds))
						continue;
					bool first = !touching.Contains((a, b));
					now.Add((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						if (first)
						{
							Tell(a, "OnTriggerEnter", b);
							Tell(b, "OnTriggerEnter", a);
						}
						Tell(a, "OnTriggerStay", b);
						Tell(b, "OnTriggerStay", a);
					}
					else if (first)
					{
						Tell(a, "OnCollisionEnter", Hit(a, b));
						Tell(b, "OnCollisionEnter", Hit(b, a));
					}
				}
			}
			touching = now;

			IEnumerable<Collider> live = Colliders();
			foreach (Collider a in live)
			{
				Rigidbody body = a.attachedRigidbody;
				if (a.isTrigger || body == null || body.isKinematic)
					continue;
				foreach (Collider b in live)
				{
					Rigidbody other = b.attachedRigidbody;
					if (!b.isTrigger && (other == null || other.isKinematic))
						PushOut(body, a.bounds, b.bounds, (a.material.bounciness + b.material.bounciness) / 2);
				}
			}
		}

		// Moves the body out of the fixed box along the axis of least overlap; its velocity into
		// the box is sent back times the bounciness.
		static void PushOut(Rigidbody body, Bounds mine, Bounds fixedBox, float bounciness)
		{
			if (!mine.Intersects(fixedBox))
				return;
			int axis = 0;
			float least = float.PositiveInfinity, push = 0;
			for (int k = 0; k < 3; k++)
			{
				float up = fixedBox.max[k] - mine.min[k], down = mine.max[k] - fixedBox.min[k];
				if (System.Math.Min(up, down) < least)
				{
					least = System.Math.Min(up, down);
					axis = k;
					push = up < down ? up : -down;
				}
			}
			if (least <= 0)
				return;
			Vector3 move = Vector3.zero, v = body.velocity;
			move[axis] = push;
			body.transform.position += move;
			if (v[axis] * push < 0)
			{
				v[axis] = -v[axis] * bounciness;
				body.velocity = v;
			}
		}

		// What the receiver's collision says of the other: its parts and the impact from the
		// relative velocity and the moving body's mass.
		static Collision Hit(Collider self, Collider other)
		{
			Rigidbody mine = self.attachedRigidbody, theirs = other.attachedRigidbody;
			Vector3 v = (theirs == null ? Vector3.zero : theirs.velocity) - (mine == null ? Vector3.zero : mine.velocity);
			float mass = theirs != null ? theirs.mass : mine.mass;
			return new Collision { collider = other, rigidbody = theirs, gameObject = other.gameObject, impactForceSum = v * mass };
		}

		static void Tell(Collider target, string message, object arg)
		{
			if (!target || !target.gameObject.activeInHierarchy)
				return;
			foreach (Component c in target.gameObject.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.enabled && b.onEnabled && !b.destroyed)
					Engine.Call(b, message, arg);
			}
		}
	}
}
