// Stand-in for the Unity engine: plain physics. Bodies move by their velocity and stop short of what they
// would run into (axis by axis); box colliders only, unturned; no friction, torque, rotation or constraints.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;
		public RigidbodyConstraints constraints;
	}

	public class ConstantForce : Component {
		public Vector3 force;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision {
		public Transform transform;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		const float eps = 0.001f;
		static Dictionary<Tuple<Object, Object, bool>, Collider[]> contacts = new Dictionary<Tuple<Object, Object, bool>, Collider[]>();

		/// <summary>
		/// The half size comes from the BoxCollider size alone, and the transform's scale is
		/// ignored. Unity scales a box collider by its transform.
		/// </summary>
		static Vector3 Half(Collider c) { return ((BoxCollider)c).size * 0.5f; }

		static bool Overlap(Collider a, Collider b) {
			Vector3 pa = a.transform.position, pb = b.transform.position, ha = Half(a), hb = Half(b);
			for (int k = 0; k < 3; k++)
				if (Math.Abs(pb[k] - pa[k]) >= ha[k] + hb[k] - eps) return false;
			return true;
		}

		// the share of the move d at which box a first meets box b, or 2 where it does not
		static float Sweep(Vector3 a, Vector3 ha, Vector3 d, Vector3 b, Vector3 hb) {
			float tin = 0, tout = 1;
			for (int k = 0; k < 3; k++) {
				float gap = ha[k] + hb[k], dist = b[k] - a[k];
				if (d[k] == 0) {
					if (Math.Abs(dist) >= gap - eps) return 2;
					continue;
				}
				if (dist * d[k] < 0 && Math.Abs(dist) >= gap - eps) return 2;	// moving away from what it touches
				float t1 = (dist - gap) / d[k], t2 = (dist + gap) / d[k];
				tin = Math.Max(tin, Math.Min(t1, t2));
				tout = Math.Min(tout, Math.Max(t1, t2));
			}
			return tin < tout ? tin : 2;
		}

		// the object that gets a collider's messages: the nearest with a Rigidbody, else its own
		static GameObject Body(Collider c) {
			for (Transform t = c.transform; t; t = t.parent)
				if (t.gameObject.rigidbody) return t.gameObject;
			return c.gameObject;
		}

		static List<Collider> Colliders() {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
		}

		internal static void Step(float dt) {
			List<Collider> all = Colliders();
			ILookup<GameObject, Collider> bodies = all.ToLookup(Body);
			Dictionary<Tuple<Object, Object, bool>, Collider[]> now = new Dictionary<Tuple<Object, Object, bool>, Collider[]>();
			foreach (GameObject go in GameObject.all.ToArray()) {
				Rigidbody rb = go.rigidbody;
				if (!rb || rb.isKinematic || !go.activeInHierarchy) continue;
				if (rb.useGravity) rb.velocity.y -= 9.81f * dt;
				if (go.constantForce) rb.velocity = rb.velocity + go.constantForce.force * (dt / rb.mass);
				Collider[] mine = bodies[go].ToArray();
				Collider[] others = all.Where(c => !mine.Contains(c)).ToArray();
				List<Tuple<float, Collider, Collider>> touching = new List<Tuple<float, Collider, Collider>>();
				for (int k = 0; k < 3; k++) {	// axis by axis, so that a body slides along what stops it
					Vector3 v = new Vector3(k == 0 ? rb.velocity.x : 0, k == 1 ? rb.velocity.y : 0, k == 2 ? rb.velocity.z : 0);
					List<Tuple<float, Collider, Collider>> hits = new List<Tuple<float, Collider, Collider>>();
					foreach (Collider m in mine)
						foreach (Collider o in others)
							if (!m.isTrigger && !o.isTrigger && !Overlap(m, o)) {
								float s = Sweep(m.transform.position, Half(m), v * dt, o.transform.position, Half(o));
								if (s <= 1) hits.Add(Tuple.Create(s, m, o));
							}
					float t = hits.Count > 0 ? hits.Min(h => h.Item1) : 1;
					if (t < 1) rb.velocity = rb.velocity - v;
					touching.AddRange(hits.Where(h => h.Item1 <= t + eps));
					go.transform.position = go.transform.position + v * (dt * t);
				}
				// contacts: what stopped the body, and what it overlaps
				foreach (Collider m in mine)
					foreach (Collider o in others)
						if (Overlap(m, o)) touching.Add(Tuple.Create(0f, m, o));
				foreach (Tuple<float, Collider, Collider> h in touching) {
					bool trigger = h.Item2.isTrigger || h.Item3.isTrigger;
					Tuple<Object, Object, bool> key = Tuple.Create<Object, Object, bool>(go, Body(h.Item3), trigger);
					if (!Known(now, key)) now[key] = new[] { h.Item2, h.Item3 };
				}
			}
			foreach (KeyValuePair<Tuple<Object, Object, bool>, Collider[]> p in now) {
				Tuple<Object, Object, bool> k = p.Key;
				if (Known(contacts, k)) continue;
				// Only the first frame of a contact raises a message. Unity also sends
				// OnCollisionStay and OnCollisionExit, and the trigger counterparts, which never
				// happen here.
				Tell((GameObject)k.Item1, k.Item3, p.Value[1]);
				Tell((GameObject)k.Item2, k.Item3, p.Value[0]);
			}
			contacts = now;
		}

		// a contact between two bodies, either way round
		static bool Known(Dictionary<Tuple<Object, Object, bool>, Collider[]> seen, Tuple<Object, Object, bool> k) {
			return seen.ContainsKey(k) || seen.ContainsKey(Tuple.Create(k.Item2, k.Item1, k.Item3));
		}

		// collision messages reach disabled scripts too
		static void Tell(GameObject go, bool trigger, Collider other) {
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) {
					if (trigger) Engine.Send(c, "OnTriggerEnter", other);
					else Engine.Send(c, "OnCollisionEnter", new Collision { transform = other.transform });
				}
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit();
			float best = 2;
			foreach (Collider c in Colliders()) {
				// A ray that starts inside a box gets a sweep share of 0 and counts as a hit.
				// Unity's Raycast does not detect colliders that contain the ray's origin.
				float t = Sweep(ray.origin, Vector3.zero, ray.direction * distance, c.transform.position, Half(c));
				if (t < best) {
					best = t;
					hit.transform = Body(c).transform;
				}
			}
			return best <= 1;
		}
	}
}
