// Stand-in for the Unity engine: rigidbodies, box colliders, collisions and raycasts, written from the
// scripts' calls. No collision response: a collision only sends OnCollisionEnter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Rigidbody : Component {
	public Vector3 velocity, angularVelocity;
	public float mass = 1;
	public bool isKinematic, useGravity = true, freezeRotation;
	public RigidbodyConstraints constraints;

	public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
	/// <summary>
	/// Ignores the mode and divides by mass, where Unity's impulse torque acts through the inertia
	/// tensor.
	/// </summary>
	public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity += torque / mass; }
	public void MovePosition(Vector3 position) { transform.position = position; }

	public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) {
		Vector3 away = transform.position - explosionPosition;
		if (away.magnitude <= explosionRadius)
			velocity += away.normalized * explosionForce * (1 - away.magnitude / explosionRadius) / mass * Time.fixedDeltaTime;
	}
}

public class Collider : Component {
	/// <summary>
	/// Boxes stay axis-aligned and are sized by localScale alone, ignoring rotation and parent
	/// scale, unlike Unity's colliders.
	/// </summary>
	internal Vector3 min { get { return transform.position - transform.localScale / 2; } }
	internal Vector3 max { get { return transform.position + transform.localScale / 2; } }
}

public class Collision {
	public Collider collider;
	public ContactPoint[] contacts;
}

public struct ContactPoint {
	public Vector3 normal;
}

public struct RaycastHit {
	public float distance;
	public Collider collider;
}

public enum ForceMode { Impulse }
public enum RigidbodyConstraints { None }

public static class Physics {
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	internal static void Step() {
		foreach (Rigidbody body in Scene.Live().Select(o => o.rigidbody).Where(b => b != null && !b.isKinematic && b.transform.parent == null)) {
			if (body.useGravity)
				body.velocity += new Vector3(0, -9.81f, 0) * Time.fixedDeltaTime;
			body.transform.position += body.velocity * Time.fixedDeltaTime;
			if (!body.freezeRotation && body.angularVelocity.magnitude > 0)
				body.transform.rotation = Quaternion.AngleAxis(body.angularVelocity.magnitude * Time.fixedDeltaTime * Mathf.Rad2Deg, body.angularVelocity) * body.transform.rotation;
		}
		List<Collider> colliders = Colliders();
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++) {
				Collider a = colliders[i], b = colliders[j];
				// A kinematic body counts too, while Unity sends no collision message unless one
				// of the pair is non-kinematic.
				if (a.transform.root != b.transform.root && (HasBody(a) || HasBody(b)) && Overlap(a, b))
					now.Add((a, b));
			}
		foreach ((Collider a, Collider b) in now.Except(touching).ToList()) {
			Hit(a, b);
			Hit(b, a);
		}
		touching = now;
	}

	static List<Collider> Colliders() { return Scene.Live().Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList(); }
	static bool HasBody(Collider c) { return c.rigidbody != null || c.transform.root.GetComponent<Rigidbody>() != null; }

	static bool Overlap(Collider a, Collider b) {
		Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
		return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
	}

	static void Hit(Collider self, Collider other) {
		if (self.destroyed)
			return;
		ContactPoint contact = new ContactPoint { normal = (self.transform.position - other.transform.position).normalized };
		self.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other, contacts = new[] { contact } });
	}

	/// <summary>
	/// The default mask of -1 covers every layer, while Unity's default leaves out the Ignore
	/// Raycast layer.
	/// </summary>
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -1) {
		hitInfo = new RaycastHit { distance = Mathf.Infinity };
		Vector3 d = direction.normalized;
		foreach (Collider c in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0)) {
			Vector3 min = c.min, max = c.max;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++) {
				if (d[axis] == 0) {
					if (origin[axis] < min[axis] || origin[axis] > max[axis])
						exit = float.NegativeInfinity;
					continue;
				}
				float t1 = (min[axis] - origin[axis]) / d[axis], t2 = (max[axis] - origin[axis]) / d[axis];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			if (enter >= 0 && enter <= exit && enter <= maxDistance && enter < hitInfo.distance)
				hitInfo = new RaycastHit { distance = enter, collider = c };
		}
		return hitInfo.collider != null;
	}
}
