// Stand-in for Unity's physics: colliders, rigidbodies, collisions and raycasts. Nothing is simulated;
// contacts come from the host (Engine.Contact), and a raycast meets each collider as the endless plane
// through its position facing its up.
namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class SphereCollider : Collider {
	}

	public class CharacterController : Collider {
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public float mass = 1;
	}

	public class Collision {
		public GameObject gameObject { get; }
		public Transform transform { get { return gameObject.transform; } }

		internal Collision (GameObject other) {
			gameObject = other;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public Vector3 normal;
	}

	public static class Physics {
		/// <summary>
		/// The nearest enabled collider of an active object on a layer in the mask, within maxDistance.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			bool found = false;
			direction = direction.normalized;
			foreach (GameObject go in Engine.objects) {
				Collider c = go.GetComponent<Collider> ();
				if (c == null || !c.enabled || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) {
					continue;
				}
				Vector3 normal = go.transform.up;
				float facing = Vector3.Dot (direction, normal);
				if (System.Math.Abs (facing) < 1e-6f) {
					continue;
				}
				float distance = Vector3.Dot (go.transform.position - origin, normal) / facing;
				if (distance >= 0 && distance <= nearest) {
					nearest = distance;
					found = true;
					hitInfo.point = origin + direction * distance;
					hitInfo.normal = normal;
				}
			}
			return found;
		}
	}
}
