// Stand-in for the Unity engine: objects, components and the transform hierarchy of one scene.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>Takes the object out of the scene at the end of the frame in which Time.time reaches now + delay.</summary>
		public static void Destroy (Object obj, float delay = 0) {
			// Only a GameObject can be destroyed here: a component fails the cast, while Unity
			// would remove just that component.
			Engine.doomed.Add(((GameObject)obj, Time.time + delay));
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Clone(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();
		internal bool in_scene;

		public GameObject (string name) : this(name, true) {}
		internal GameObject (string name, bool in_scene) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (in_scene) {
				Engine.Objects.Add(this);
				this.in_scene = true;
			}
		}
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default;
		}
		public Component GetComponent (Type type) => components.Find(type.IsInstanceOfType);
		public static GameObject FindGameObjectWithTag (string tag) => Engine.Objects.Find(o => o.tag == tag);

		internal GameObject Clone (string clone_name) {
			GameObject copy = new GameObject(clone_name) { tag = tag, layer = layer };
			copy.components.Clear();
			foreach (Component component in components) {
				Component part = (Component)component.Copy();
				part.gameObject = copy;
				copy.components.Add(part);
				if (part is MonoBehaviour script) {
					script.started = false;
				}
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.parent_transform = null;
			foreach (Transform child in transform.children) {
				Transform child_copy = child.gameObject.Clone(child.name).transform;
				child_copy.parent_transform = copy.transform;
				copy.transform.children.Add(child_copy);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T>();
		/// <summary>
		/// A shallow copy: a cloned script's fields still refer to the same arrays and objects,
		/// while Unity's Instantiate copies serialized arrays and points references within the
		/// copied hierarchy at the copies.
		/// </summary>
		internal object Copy () => MemberwiseClone();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	/// <summary>Position and rotation are kept relative to the parent; scale does not pass to children.</summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parent_transform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent {
			get => parent_transform;
			set {
				Vector3 world_position = position;
				Quaternion world_rotation = rotation;
				parent_transform?.children.Remove(this);
				parent_transform = value;
				value?.children.Add(this);
				position = world_position;
				rotation = world_rotation;
			}
		}
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation.Rotate(localPosition);
			set => localPosition = parent == null ? value : parent.rotation.inverse.Rotate(value - parent.position);
		}
		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.inverse * value;
		}
		public Vector3 localEulerAngles {
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}
		public Vector3 forward => rotation.Rotate(new Vector3(0, 0, 1));
		public Vector3 TransformDirection (Vector3 direction) => rotation.Rotate(direction);
		public void Rotate (float x, float y, float z) {
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}
		public Transform FindChild (string name) => children.Find(child => child.name == name);
	}
}
