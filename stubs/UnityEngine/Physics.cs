// Stand-in for the Unity engine: plain physics, no collision detection (the start delivers
// collisions and triggers). A free body moves by its velocity each step and drag slows it; forces
// and wheel torques change the velocity; box colliders answer raycasts.
using System;

namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float drag;
		public float mass = 1;
		public Vector3 centerOfMass;
		bool kinematic;
		/// A kinematic body keeps still.
		public bool isKinematic {
			get { return kinematic; }
			set { kinematic = value; if (value) velocity = Vector3.zero; }
		}
		public void AddForce (Vector3 force) {
			if (!kinematic) velocity += force / mass * Time.fixedDeltaTime;
		}
		public void AddForceAtPosition (Vector3 force, Vector3 position) { AddForce(force); }
	}

	public class Collider : Component {
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct WheelFrictionCurve {
		public float stiffness;
	}

	public class WheelCollider : Collider {
		public float radius = 0.5f;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };

		/// Motor torque pushes the body along its forward, brake torque slows it, and rpm follows
		/// the body's forward speed.
		internal void Step (float dt) {
			Rigidbody body = attachedRigidbody;
			if (body == null || body.isKinematic) { rpm = 0; return; }
			Vector3 forward = body.transform.forward;
			body.velocity += forward * (motorTorque / radius / body.mass * dt);
			float speed = Vector3.Dot(body.velocity, forward);
			float brake = brakeTorque / radius / body.mass * dt;
			body.velocity -= forward * Mathf.Clamp(speed, -brake, brake);
			rpm = Vector3.Dot(body.velocity, forward) / (2 * Mathf.PI * radius) * 60;
		}
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	/// Made by the start when it delivers a hit.
	public class Collision {
		public GameObject gameObject;
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public struct RaycastHit {
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		/// The nearest active box collider the ray crosses within maxDistance.
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			float best = maxDistance;
			foreach (GameObject g in Engine.Objects) {
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box == null || !g.activeInHierarchy) continue;
				Vector3 c = g.transform.position + box.center, h = box.size * 0.5f;
				float near = Cross(ray.origin.x, ray.direction.x, c.x - h.x, c.x + h.x);
				near = Math.Max(near, Cross(ray.origin.y, ray.direction.y, c.y - h.y, c.y + h.y));
				near = Math.Max(near, Cross(ray.origin.z, ray.direction.z, c.z - h.z, c.z + h.z));
				if (near >= best || !Within(ray, near, c, h)) continue;
				best = near;
				hit.collider = box;
			}
			return hit.collider != null;
		}

		/// Where the ray enters the slab from min to max along one axis (NaN when it never does).
		static float Cross (float origin, float dir, float min, float max) {
			if (Math.Abs(dir) < 1e-9f) return origin >= min && origin <= max ? 0 : float.NaN;
			float a = (min - origin) / dir, b = (max - origin) / dir;
			return Math.Max(0, Math.Min(a, b));
		}

		static bool Within (Ray ray, float t, Vector3 c, Vector3 h) {
			if (float.IsNaN(t)) return false;
			Vector3 p = ray.origin + ray.direction * t, d = p - c;
			const float e = 1e-3f;
			return Math.Abs(d.x) <= h.x + e && Math.Abs(d.y) <= h.y + e && Math.Abs(d.z) <= h.z + e;
		}

		internal static void Step (float dt) {
			foreach (GameObject g in Engine.Objects.ToArray()) {
				if (!g.activeInHierarchy) continue;
				WheelCollider wheel = g.GetComponent<WheelCollider>();
				if (wheel != null) wheel.Step(dt);
			}
			foreach (GameObject g in Engine.Objects.ToArray()) {
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (body == null || body.isKinematic || !g.activeInHierarchy) continue;
				g.transform.position += body.velocity * dt;
				body.velocity *= Mathf.Max(0, 1 - body.drag * dt);
			}
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		/// Half the screen height in world units; the stand-in's rays are orthographic.
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject g in Engine.Objects) {
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled && g.activeInHierarchy) return c;
				}
				return null;
			}
		}

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Ray ScreenPointToRay (Vector3 point) {
			Vector3 offset = transform.right * ((point.x - Screen.width / 2f) / PixelsPerUnit) + transform.up * ((point.y - Screen.height / 2f) / PixelsPerUnit);
			return new Ray(transform.position + offset, transform.forward);
		}

		public Vector3 WorldToScreenPoint (Vector3 point) {
			Vector3 d = point - transform.position;
			return new Vector3(Screen.width / 2f + Vector3.Dot(d, transform.right) * PixelsPerUnit,
				Screen.height / 2f + Vector3.Dot(d, transform.up) * PixelsPerUnit, Vector3.Dot(d, transform.forward));
		}
	}
}
