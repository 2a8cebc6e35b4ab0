// Stand-in for the Unity engine: parts that only keep what is set on them, for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Material : Object {}

	public class Texture2D : Object {}

	public class Renderer : Component {
		Material[] slots = new Material[1];
		public Material material {
			get => slots[0];
			set => slots[0] = value;
		}
		/// <summary>A copy of the slots, as in Unity: change the array, then set it back.</summary>
		public Material[] materials {
			get => (Material[])slots.Clone();
			set => slots = (Material[])value.Clone();
		}
	}

	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[2];
		public float start_width, end_width;
		public Color start_color, end_color;
		public void SetPosition (int index, Vector3 position) {
			positions[index] = position;
		}
		public void SetVertexCount (int count) {
			Array.Resize(ref positions, count);
		}
		public void SetWidth (float start, float end) {
			start_width = start;
			end_width = end;
		}
		public void SetColors (Color start, Color end) {
			start_color = start;
			end_color = end;
		}
	}

	public class Light : Behaviour {
		public Color color;
	}

	public class Canvas : Behaviour {}

	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool (string name, bool value) {
			bools[name] = value;
		}
		public bool GetBool (string name) => bools.GetValueOrDefault(name);
	}
}

namespace UnityEngine.UI {
	public class Text : Component {}
}
