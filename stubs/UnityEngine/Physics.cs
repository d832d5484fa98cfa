// Stand-in for Unity's physics: box colliders as axis-aligned boxes (rotation left out), rigidbodies with
// gravity, velocity changes and constraints, no collision response, and wheel ground checks.
// UnityStandIn.Host steps it and sends OnTriggerEnter / OnCollisionEnter.
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled { get; set; } = true;
		public bool isTrigger;

		internal Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody> () != null)
						return t.GetComponent<Rigidbody> ();
				return null;
			}
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);

		/// <summary>
		/// The box is not multiplied by the transform's scale, whereas Unity sizes box colliders by
		/// the lossy scale.
		/// </summary>
		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }

		internal bool Overlaps (BoxCollider other) {
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}
	}

	/// <summary>
	/// Carries no contact data, unlike Unity's WheelHit, which has point, normal and force.
	/// </summary>
	public struct WheelHit {
	}

	public class WheelCollider : Collider {
		public float radius = 0.5f;

		public bool GetGroundHit (out WheelHit hit) {
			hit = new WheelHit ();
			Vector3 p = transform.position;
			foreach (BoxCollider ground in UnityStandIn.Host.Colliders ()) {
				if (ground.isTrigger || ground.attachedRigidbody == attachedRigidbody && attachedRigidbody != null)
					continue;
				Vector3 min = ground.min, max = ground.max;
				if (p.x >= min.x && p.x <= max.x && p.z >= min.z && p.z <= max.z && max.y >= p.y - radius && min.y <= p.y)
					return true;
			}
			return false;
		}
	}

	[Flags]
	public enum RigidbodyConstraints {
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public enum ForceMode {
		VelocityChange = 2
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		public void AddForce (Vector3 force, ForceMode mode) {
			velocity += force;
		}

		internal void Step (float dt) {
			velocity.y -= 9.81f * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0)
				velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0)
				velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0)
				velocity.z = 0;
			transform.position += velocity * dt;
		}
	}

	public class Collision {
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return transform.gameObject; } }

		internal Collision (Collider other) {
			transform = other.transform;
		}
	}
}
