// The Unity player's part: starts the main menu, feeds typed input frame by frame and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program {
	/// <summary>
	/// Reads one command a line until input ends or a script quits; key, button and gui input waits
	/// for the next frame, click and set act at once, and only frames moves time and prints.
	/// </summary>
	static void Main () {
		// Invariant culture makes parsing and printing use a dot for decimals on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Application.LoadLevel("main_menu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			// Splitting only at the first space keeps names with spaces whole: "axis Mouse X 0.5"
			// gives rest "Mouse X 0.5", which the last space splits into "Mouse X" and 0.5.
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1] : "";
			int space = rest.LastIndexOf(' ');
			if (words[0] == "frames" && int.TryParse(rest, out int frames)) {
				for (int i = 0; i < frames && !Engine.quit; i++) {
					Engine.Frame();
				}
				Print();
			} else if (words[0] == "key" && Enum.TryParse(rest, out KeyCode key)) {
				// Pressing key.ToString() turns a numeric entry into its name, so "key 1" presses
				// E.
				Input.Press(key.ToString());
			} else if (words[0] == "button" && rest != "") {
				Input.Press(rest);
			} else if (words[0] == "axis" && space > 0 && float.TryParse(rest.Substring(space + 1), out float value)) {
				Input.SetAxis(rest.Substring(0, space), value);
			} else if (words[0] == "gui" && rest != "") {
				// Matched against GUILayout.Button captions in the next frame's OnGUI, then
				// cleared.
				GUI.clicked = rest;
			} else if (words[0] == "click" && Find(rest, out Component target) is MethodInfo method) {
				method.Invoke(target, null);
			} else if (words[0] == "set" && space > 0 && Find(rest.Substring(0, space), out target) is FieldInfo field) {
				string text = rest.Substring(space + 1);
				// Enum fields parse by member name, others through Convert.ChangeType; "set
				// Type.field 3" gives an int field 3.
				field.SetValue(target, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, text) : Convert.ChangeType(text, field.FieldType));
			} else if (line.Trim() != "") {
				Console.WriteLine("not understood, or not on screen now: " + line);
			}
		}
		if (Engine.quit) {
			Console.WriteLine("Application.Quit: the program ends");
		}
	}

	/// <summary>The public member named by Type.member, on the first such script whose object has no Canvas or an enabled one.</summary>
	static MemberInfo Find (string name, out Component target) {
		string[] parts = name.Split('.');
		// Only types outside any namespace can be named; a name without exactly one dot, or an
		// unknown type, gives null with a null target.
		Type type = parts.Length == 2 ? typeof(Player).Assembly.GetType(parts[0]) : null;
		// Scripts on a disabled Canvas, such as the hidden Death and Victory Screens, are skipped.
		target = type == null ? null : Engine.Objects.Where(o => o.GetComponent<Canvas>()?.enabled != false).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
		return target?.GetType().GetMember(parts[1]).FirstOrDefault();
	}

	static GameObject Named (string name) => Engine.Objects.Find(o => o.name == name);

	/// <summary>
	/// Each section prints only when its object exists; the main menu shows just the header and gui
	/// line.
	/// </summary>
	static void Print () {
		Console.WriteLine($"== {Engine.level}  time {Time.time:0.00}  timeScale {Time.timeScale}");
		GameObject player_object = Named("Player");
		if (player_object != null) {
			Player player = player_object.GetComponent<Player>();
			Vector3 view = player_object.transform.localEulerAngles;
			Console.WriteLine($"player {player_object.transform.position}  view x {view.x:0.#} y {view.y:0.#}  grounded {player_object.GetComponent<CharacterController>().isGrounded}  dead {player.isDead}  victory {player.isVictory}");
			string lights = string.Join(" ", new[] { player.Guns1, player.Guns2, player.Guns3 }.Select(g => g.GetComponent<Renderer>().material?.name ?? "-"));
			// Needs a "Charge Bar" object whenever there is a Player.
			Console.WriteLine($"rune {Player.RuneType ?? "-"} (held {Player.GotRune})  ammo {Player.ammo}  charge {Charge_Bar.ChargeDisplay:0.0}  able_to_fire {Player.able_to_fire}  bar x {Named("Charge Bar").transform.localScale.x:0.00}  lights {lights}");
		}
		GameObject beam = Named("Beam");
		if (beam != null) {
			LineRenderer line = beam.GetComponent<LineRenderer>();
			Console.WriteLine($"beam light {(beam.GetComponent<Light>().enabled ? "on" : "off")}  vertices {string.Join(" ", line.positions)}  alpha {line.start_color.a:0.00}");
		}
		// Enemy lines print only with a player present, so "gone" marks a destroyed enemy.
		foreach (string name in new[] { "Enemy", "Hidden Enemy" }.Where(_ => player_object != null)) {
			GameObject enemy = Named(name);
			Console.WriteLine(enemy == null ? $"{name} gone" : $"{name} {enemy.transform.position}  tracking {enemy.GetComponent<Animator>().GetBool("tracking_player")}");
		}
		GameObject start_room = Named("Player_Start_Room(Clone)");
		if (start_room != null) {
			Console.WriteLine($"start room {start_room.name} at {start_room.transform.position}");
		}
		string canvases = string.Join(", ", Engine.Objects.Where(o => o.GetComponent<Canvas>()?.enabled == true).Select(o => o.name));
		GameObject banner = Named("Banner");
		if (banner != null) {
			Console.WriteLine($"canvases on: {(canvases == "" ? "none" : canvases)}  banner {string.Join(", ", banner.GetComponent<Renderer>().materials.Select(m => m.name))}");
		}
		Console.WriteLine("gui: " + string.Join(" | ", GUI.drawn));
	}
}
