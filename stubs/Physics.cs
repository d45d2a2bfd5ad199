// Stand-in of the Unity engine (not Unity): rigidbodies that move by their velocity with no gravity
// or friction, sphere and box colliders, triggers, first contacts that pass velocity on along the
// line of centres, raycasts, and the camera's rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		internal bool Active { get { return gameObject.activeInHierarchy; } }
	}
	public class SphereCollider : Collider { public float radius = 0.5f; }
	/// <summary>Axis-aligned round its object's position; rotation is not taken into account.</summary>
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; }

	public class Collision
	{
		public Collider collider;
	}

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
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get { return GameObject.all.Where(go => go.tag == "MainCamera" && go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		/// <summary>Through a perspective view from the camera's position and rotation; pos in pixels, y up.</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float x = (2 * pos.x / Screen.width - 1) * tan * Screen.width / Screen.height;
			float y = (2 * pos.y / Screen.height - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}

	public static class Physics
	{
		/// <summary>Pairs that touched or overlapped at the last sub-step.</summary>
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		const float MaxMove = 0.25f;

		static List<Collider> Colliders() { return GameObject.all.SelectMany(go => go.components.OfType<Collider>()).Where(c => c.Active).ToList(); }

		/// <summary>Moves the rigidbodies in sub-steps of at most MaxMove units, then reports triggers and first contacts.</summary>
		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = GameObject.all.Where(go => go.activeInHierarchy).Select(go => go.rigidbody).Where(rb => rb != null).ToList();
			float fastest = bodies.Count == 0 ? 0 : bodies.Max(rb => rb.velocity.magnitude);
			int steps = Math.Max(1, (int)Math.Ceiling(fastest * dt / MaxMove));
			for (int s = 0; s < steps; s++)
			{
				foreach (Rigidbody rb in bodies) rb.position += rb.velocity * (dt / steps);
				Contacts();
			}
		}

		static void Contacts()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Collider solid = a.isTrigger ? b : a;
					if (a.isTrigger && b.isTrigger || solid.rigidbody == null) continue;
					if (!a.isTrigger && !b.isTrigger && (b.rigidbody == null || !(a is SphereCollider && b is SphereCollider))) continue;
					if (!Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
					else { Bounce(a.rigidbody, b.rigidbody); Tell(a, "OnCollisionEnter", new Collision { collider = b }); Tell(b, "OnCollisionEnter", new Collision { collider = a }); }
				}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && a.Active && b.Active && (a.isTrigger || b.isTrigger)) { Tell(a, "OnTriggerExit", b); Tell(b, "OnTriggerExit", a); }
			touching = now;
		}

		static void Tell(Collider to, string message, object arg)
		{
			foreach (MonoBehaviour script in to.gameObject.components.OfType<MonoBehaviour>().ToList()) script.SendMessage(message, arg);
		}

		/// <summary>An elastic push along the line of centres: between equal masses the mover hands its velocity on.</summary>
		static void Bounce(Rigidbody a, Rigidbody b)
		{
			Vector3 n = (b.position - a.position).normalized;
			float closing = Vector3.Dot(a.velocity - b.velocity, n);
			if (closing <= 0) return;
			float impulse = 2 * closing / (1 / a.mass + 1 / b.mass);
			a.velocity -= n * (impulse / a.mass);
			b.velocity += n * (impulse / b.mass);
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a is BoxCollider && b is BoxCollider) return false;
			if (a is BoxCollider) { Collider t = a; a = b; b = t; }
			SphereCollider s = (SphereCollider)a;
			Vector3 c = s.transform.position;
			if (b is SphereCollider) return (((SphereCollider)b).transform.position - c).magnitude < s.radius + ((SphereCollider)b).radius;
			BoxCollider box = (BoxCollider)b;
			Vector3 p = box.transform.position, h = box.size / 2;
			Vector3 d = new Vector3(Mathf.Clamp(c.x, p.x - h.x, p.x + h.x), Mathf.Clamp(c.y, p.y - h.y, p.y + h.y), Mathf.Clamp(c.z, p.z - h.z, p.z + h.z)) - c;
			return d.magnitude < s.radius;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, -1); }
		/// <summary>The nearest active sphere or box collider on the layers of layerMask; one that holds the origin is passed over.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 dir = direction.normalized;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = Distance(c, origin, dir);
				if (t >= 0 && t <= distance && t < hitInfo.distance) hitInfo = new RaycastHit { distance = t, point = origin + dir * t, collider = c };
			}
			return hitInfo.collider != null;
		}

		static float Distance(Collider c, Vector3 o, Vector3 d)
		{
			Vector3 p = c.transform.position;
			if (c is SphereCollider)
			{
				float r = ((SphereCollider)c).radius;
				Vector3 oc = o - p;
				float b = Vector3.Dot(oc, d), q = Vector3.Dot(oc, oc) - r * r;
				if (q <= 0) return -1;
				float disc = b * b - q;
				return disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
			}
			Vector3 h = ((BoxCollider)c).size / 2;
			float near = float.MinValue, far = float.MaxValue;
			float[] oo = { o.x - p.x, o.y - p.y, o.z - p.z }, dd = { d.x, d.y, d.z }, hh = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-9f) { if (Math.Abs(oo[i]) > hh[i]) return -1; continue; }
				float t1 = (-hh[i] - oo[i]) / dd[i], t2 = (hh[i] - oo[i]) / dd[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near > far || near <= 0 ? -1 : near;
		}
	}
}
