// Stand-in for Unity's physics, kept plain: colliders are world boxes (position + turned center, the
// box that holds the turned size times scale); rays skip a collider that holds their origin; each fixed step moves
// non-kinematic rigidbodies by their velocity, slowed by their drag, and sends trigger and collision messages.
// No gravity, no bounce.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Step moves bodies and sends contact messages, and Raycast tests boxes; ForceMode offers only
	/// Force and Impulse, where Unity also has Acceleration and VelocityChange.
	/// </summary>
	public enum ForceMode { Force, Impulse }

	public enum RigidbodyInterpolation { None, Interpolate }

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
		public Transform transform => rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

		internal virtual Vector3 Size => Vector3.zero;
		internal virtual Vector3 Center => Vector3.zero;

		internal void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Quaternion r = transform.rotation;
			Vector3 c = transform.position + r * Vector3.Scale(Center, s);
			Vector3 h = Vector3.Scale(Size, s) * 0.5f;
			Vector3 x = r * new Vector3(h.x, 0, 0), y = r * new Vector3(0, h.y, 0), z = r * new Vector3(0, 0, h.z);
			h = new Vector3(Math.Abs(x.x) + Math.Abs(y.x) + Math.Abs(z.x), Math.Abs(x.y) + Math.Abs(y.y) + Math.Abs(z.y), Math.Abs(x.z) + Math.Abs(y.z) + Math.Abs(z.z));
			min = c - h;
			max = c + h;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal override Vector3 Size => size;
		internal override Vector3 Center => center;
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 center;
		public Vector3 velocity;

		internal override Vector3 Size => new Vector3(radius * 2f, height, radius * 2f);
		internal override Vector3 Center => center;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyInterpolation interpolation;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
			velocity += force / mass * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1f);

		/// <summary>
		/// Torque is divided by mass, where Unity scales it by the body's inertia tensor, so the
		/// same torque turns a body differently here.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) =>
			angularVelocity += torque / mass * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1f);
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force;
		public Vector3 relativeForce;
	}

	public static class Physics
	{
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static IEnumerable<Collider> Colliders() =>
			Engine.objects.Where(g => g.inScene && !g.destroyed && g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = RaycastAll(origin, direction, maxDistance).OrderBy(h => h.distance).FirstOrDefault();
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) =>
			Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity)
		{
			Vector3 d = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
			{
				c.Box(out Vector3 min, out Vector3 max);
				float near = 0f, far = maxDistance;
				bool inside = true, miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z;
					float v = i == 0 ? d.x : i == 1 ? d.y : d.z;
					float lo = i == 0 ? min.x : i == 1 ? min.y : min.z;
					float hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
					if (o < lo || o > hi) inside = false;
					if (Math.Abs(v) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (!miss && !inside)
					hits.Add(new RaycastHit { collider = c, distance = near, point = origin + d * near });
			}
			return hits.ToArray();
		}

		static bool Overlap(Collider a, Collider b)
		{
			a.Box(out Vector3 amin, out Vector3 amax);
			b.Box(out Vector3 bmin, out Vector3 bmax);
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		static IEnumerable<GameObject> Receivers(Collider c)
		{
			yield return c.gameObject;
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != c.gameObject) yield return rb.gameObject;
		}

		static void Tell(Collider to, string message, object arg)
		{
			foreach (GameObject g in Receivers(to).ToList())
				foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
					if (mb.awoken && !mb.destroyed && g.activeInHierarchy) Engine.Send(mb, message, arg);
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in Engine.objects.Where(g => g.inScene && g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
			{
				if (rb.isKinematic) continue;
				ConstantForce cf = rb.GetComponent<ConstantForce>();
				if (cf != null && cf.enabled) rb.AddForce(cf.force + rb.transform.rotation * cf.relativeForce);
				rb.velocity *= Mathf.Clamp01(1f - rb.drag * dt);
				rb.transform.position += rb.velocity * dt;
				if (rb.angularVelocity.sqrMagnitude > 0f)
					rb.transform.rotation = Quaternion.Euler(rb.angularVelocity * dt * Mathf.Rad2Deg) * rb.transform.rotation;
			}
			List<Collider> all = Colliders().ToList();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra != null && ra == rb) || a.gameObject == b.gameObject) continue;
					// Any pair with a Rigidbody, kinematic or not, or with a CharacterController
					// is tested, so a kinematic body meeting a static collider gets
					// OnCollisionEnter here, which Unity does not send.
					if (ra == null && rb == null && !(a is CharacterController) && !(b is CharacterController)) continue;
					if (Overlap(a, b)) now.Add(Tuple.Create(a, b));
				}
			foreach (var p in now.Where(p => !touching.Contains(p)).ToList())
			{
				Collider a = p.Item1, b = p.Item2;
				if (a.isTrigger || b.isTrigger)
				{
					Tell(a, "OnTriggerEnter", b);
					Tell(b, "OnTriggerEnter", a);
				}
				else
				{
					Vector3 va = a.attachedRigidbody != null ? a.attachedRigidbody.velocity : Vector3.zero;
					Vector3 vb = b.attachedRigidbody != null ? b.attachedRigidbody.velocity : Vector3.zero;
					Tell(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = vb - va });
					Tell(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = va - vb });
				}
			}
			// Only trigger pairs get an exit message, and no Stay message is sent; Unity also
			// sends OnCollisionExit and the Stay messages while contact lasts.
			foreach (var p in touching.Where(p => !now.Contains(p)).ToList())
				if ((p.Item1.isTrigger || p.Item2.isTrigger) && p.Item1 && p.Item2 && p.Item1.enabled && p.Item2.enabled)
				{
					Tell(p.Item1, "OnTriggerExit", p.Item2);
					Tell(p.Item2, "OnTriggerExit", p.Item1);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		internal static void Reset() => touching.Clear();
	}
}
