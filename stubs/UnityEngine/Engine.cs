// Stand-in for the Unity engine: the frame loop, time, input, IMGUI text, scenes and resources.
// The host (the Unity player's part) registers scenes, presses input and runs frames through Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> Objects = new List<GameObject>();
		/// <summary>What builds each scene, by the name Application.LoadLevel takes.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string level;
		public static bool quit;
		internal static readonly List<(GameObject target, float due)> doomed = new List<(GameObject, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static IEnumerable<Collider> Colliders () => Objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled);

		/// <summary>One frame: Start, Update, the agents' moves, trigger contacts, OnGUI, due destroys.</summary>
		public static void Frame (float seconds = 0.02f) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<GameObject> scene = new List<GameObject>(Objects);
			Send(scene, "Start");
			Send(scene, "Update");
			foreach (NavMeshAgent agent in scene.Where(o => o.in_scene).SelectMany(o => o.components.OfType<NavMeshAgent>())) {
				agent.Step();
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<Collider> boxes = Colliders().ToList();
			foreach (Collider a in boxes) {
				foreach (Collider b in boxes.Where(b => b != a && b.gameObject != a.gameObject && (a.isTrigger || b.isTrigger))) {
					if (a.Overlaps(b, a.transform.position) && now.Add((a, b)) && !touching.Contains((a, b))) {
						Send(new List<GameObject> { a.gameObject }, "OnTriggerEnter", b);
					}
				}
			}
			touching = now;
			GUI.drawn.Clear();
			Send(scene, "OnGUI");
			foreach ((GameObject target, float due) in doomed.Where(d => Time.time >= d.due).ToList()) {
				doomed.Remove((target, due));
				Remove(target);
			}
			Input.pressed.Clear();
			GUI.clicked = null;
		}

		/// <summary>Calls the named message, public or private, on each enabled script of the objects still in the scene.</summary>
		static void Send (List<GameObject> scene, string message, params object[] arguments) {
			foreach (GameObject target in scene) {
				foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList()) {
					if (!target.in_scene || !script.enabled || (message == "Start") == script.started) {
						continue;
					}
					script.started = true;
					MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments.Length == 0 ? null : arguments, null);
				}
			}
		}

		static void Remove (GameObject target) {
			target.in_scene = false;
			Objects.Remove(target);
			target.transform.parent_transform?.children.Remove(target.transform);
			foreach (Transform child in target.transform.children.ToList()) {
				Remove(child.gameObject);
			}
		}

		internal static void Load (string name) {
			foreach (GameObject target in Objects.ToList()) {
				target.in_scene = false;
			}
			Objects.Clear();
			doomed.Clear();
			touching.Clear();
			level = name;
			Scenes[name]();
		}
	}

	public static class Time {
		public static float time, deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, E }

	public static class Input {
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>Presses a key or button for the next frame.</summary>
		public static void Press (string name) {
			pressed.Add(name);
		}
		/// <summary>Holds an axis at the value until it is set again.</summary>
		public static void SetAxis (string name, float value) {
			axes[name] = value;
		}
		public static float GetAxis (string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetKeyDown (KeyCode key) => pressed.Contains(key.ToString());
		public static bool GetButtonDown (string buttonName) => pressed.Contains(buttonName);
	}

	public static class GUI {
		/// <summary>The text and button captions drawn in the last frame.</summary>
		public static readonly List<string> drawn = new List<string>();
		/// <summary>The caption of the button the host clicks in the next frame.</summary>
		public static string clicked;
		public static void Label (Rect position, string text) {
			drawn.Add(text);
		}
	}

	public static class GUILayout {
		public static void Label (string text) {
			GUI.drawn.Add(text);
		}
		public static bool Button (string text) {
			GUI.drawn.Add("[" + text + "]");
			return text == GUI.clicked;
		}
	}

	public static class Screen {
		public static int width = 1024, height = 768;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.Load(name);
		}
		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Resources {
		/// <summary>A new object named after the file when Resources/path.prefab is beside the program; null when it is not.</summary>
		public static Object Load (string path) {
			bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"));
			return found ? new GameObject(Path.GetFileName(path), false) : null;
		}
	}
}
