// Stand-in for the Unity engine: box colliders, rays, the character controller and the nav mesh agent.
using System;
using System.Linq;

namespace UnityEngine {
	/// <summary>An axis-aligned box of the given size, centred on its object's position.</summary>
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>Whether this box, centred at centre, overlaps the other on every axis but skip_axis.</summary>
		internal bool Overlaps (Collider other, Vector3 centre, int skip_axis = -1) {
			Vector3 other_centre = other.transform.position;
			for (int axis = 0; axis < 3; axis++) {
				if (axis != skip_axis && Math.Abs(centre[axis] - other_centre[axis]) >= (size[axis] + other.size[axis]) / 2) {
					return false;
				}
			}
			return true;
		}
		/// <summary>The distance along the ray at which it enters this box, and the face it enters by.</summary>
		internal float Entry (Ray ray, out Vector3 normal) {
			Vector3 centre = transform.position;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			normal = Vector3.zero;
			for (int axis = 0; axis < 3; axis++) {
				float origin = ray.origin[axis], step = ray.direction[axis];
				float low = centre[axis] - size[axis] / 2, high = centre[axis] + size[axis] / 2;
				if (step == 0) {
					if (origin <= low || origin >= high) {
						return float.NaN;
					}
					continue;
				}
				float to_low = (low - origin) / step, to_high = (high - origin) / step;
				float enter = Math.Min(to_low, to_high);
				far = Math.Min(far, Math.Max(to_low, to_high));
				if (enter > near) {
					near = enter;
					normal = Vector3.zero;
					normal[axis] = -Math.Sign(step);
				}
			}
			return near <= far ? near : float.NaN;
		}
	}

	public class CharacterController : Collider {
		public bool isGrounded;

		/// <summary>Moves along x, y and z in turn, stopping at the face of any solid box in the way.</summary>
		public void Move (Vector3 motion) {
			isGrounded = false;
			Vector3 centre = transform.position;
			for (int axis = 0; axis < 3; axis++) {
				float target = centre[axis] + motion[axis];
				foreach (Collider wall in Engine.Colliders().Where(c => c != this && !c.isTrigger && Overlaps(c, centre, axis))) {
					float face = wall.transform.position[axis] - Math.Sign(motion[axis]) * (wall.size[axis] + size[axis]) / 2;
					if (motion[axis] > 0 && face >= centre[axis] - 1e-4f && target > face || motion[axis] < 0 && face <= centre[axis] + 1e-4f && target < face) {
						target = face;
						isGrounded |= axis == 1 && motion[axis] < 0;
					}
				}
				centre[axis] = target;
			}
			transform.position = centre;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public Transform transform;
	}

	public static class Physics {
		/// <summary>The nearest box ahead of the origin; boxes that hold the origin, and layer 2 (Ignore Raycast), are passed through.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = default;
			float nearest = float.PositiveInfinity;
			foreach (Collider box in Engine.Colliders().Where(c => c.gameObject.layer != 2)) {
				float distance = box.Entry(ray, out Vector3 normal);
				if (distance > 1e-4f && distance < nearest) {
					nearest = distance;
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, normal = normal, transform = box.transform };
				}
			}
			return hitInfo.transform != null;
		}
	}

	public struct LayerMask {
		public int value;
		public static implicit operator LayerMask (int value) => new LayerMask { value = value };
		public static int NameToLayer (string layerName) => Array.IndexOf(new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" }, layerName);
	}

	/// <summary>Goes straight to its destination; there is no nav mesh.</summary>
	public class NavMeshAgent : Behaviour {
		public float speed;
		Vector3 target;
		bool going, stopped;
		public Vector3 destination {
			get => target;
			set { target = value; going = true; }
		}
		/// <summary>Holds the agent until Resume; a new destination does not free it.</summary>
		public void Stop () {
			stopped = true;
		}
		public void Resume () {
			stopped = false;
		}
		internal void Step () {
			if (going && !stopped) {
				transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			}
		}
	}
}
