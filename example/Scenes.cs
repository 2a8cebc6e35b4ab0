// The Unity player's part: builds in code the two scenes the scripts load by name.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Builders are keyed by the exact names the scripts pass to Application.LoadLevel, spaces and
	/// case included.
	/// </summary>
	public static void Register () {
		Engine.Scenes["main_menu"] = MainMenuScene;
		Engine.Scenes["Main Level"] = MainLevel;
	}

	static void MainMenuScene () {
		GameObject menu = new GameObject("Main Menu");
		menu.AddComponent<MainMenu>();
		menu.AddComponent<Controller>();
	}

	/// <summary>
	/// Solid boxes stop CharacterController.Move; trigger boxes let it pass but raise
	/// OnTriggerEnter on contact.
	/// </summary>
	static GameObject Box (string name, string tag, Vector3 centre, Vector3 size, bool trigger) {
		GameObject box = new GameObject(name) { tag = tag };
		box.transform.position = centre;
		Collider collider = box.AddComponent<Collider>();
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Parent comes first because setting it keeps the world position; set the other way,
	/// local_position would become a world position.
	/// </summary>
	static GameObject Child (string name, GameObject parent, Vector3 local_position) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = local_position;
		return child;
	}

	/// <summary>
	/// Each call makes a new material, even for a name used before.
	/// </summary>
	static Material Named (string name) => new Material { name = name };

	/// <summary>
	/// Starts disabled, so the screen is hidden, left out of "canvases on" and skipped by
	/// Program.Find.
	/// </summary>
	static GameObject Screen_Canvas (string name) {
		GameObject screen = new GameObject(name);
		screen.AddComponent<Canvas>().enabled = false;
		return screen;
	}

	/// <summary>Metres, y up; a box is its centre and its size.</summary>
	static void MainLevel () {
		// Floor top is y 0; walls centred at ±10 and 1 thick leave inner faces at ±9.5, standing 4
		// high.
		GameObject room = new GameObject("Room");
		Box("Floor", "Untagged", new Vector3(0, -0.5f, 0), new Vector3(20, 1, 20), false).transform.parent = room.transform;
		Vector3[] wall_centres = { new Vector3(0, 2, 10), new Vector3(0, 2, -10), new Vector3(10, 2, 0), new Vector3(-10, 2, 0) };
		RoomScript room_script = room.AddComponent<RoomScript>();
		room_script.snap_points = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			GameObject wall = Box("Wall " + i, "Untagged", wall_centres[i], i < 2 ? new Vector3(20, 4, 1) : new Vector3(1, 4, 20), false);
			wall.transform.parent = room.transform;
			// connector_num matches the slot index: 0 is the +z wall, 1 the -z, 2 the +x, 3 the
			// -x.
			wall.AddComponent<SnapPoint>().connector_num = i;
			room_script.snap_points[i] = wall;
		}
		// Spans x and z 5 to 7, on the straight line from the player's start to Hidden Enemy at
		// (8, 8).
		Box("Pillar", "Untagged", new Vector3(6, 2, 6), new Vector3(2, 4, 2), false).transform.parent = room.transform;

		GameObject player_object = new GameObject("Player") { tag = "Player" };
		// Centre y 1 with height 2 puts the controller's box on the floor, spanning y 0 to 2.
		player_object.transform.position = new Vector3(0, 1, 0);
		player_object.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
		player_object.AddComponent<Camera>();
		Player player = player_object.AddComponent<Player>();
		player_object.AddComponent<Gun_Control>();
		Child("Gun", player_object, new Vector3(0, 0, 0.5f)).tag = "Gun";
		player.Guns1 = Child("Guns1", player_object, new Vector3(0.3f, -0.1f, 0.5f));
		player.Guns2 = Child("Guns2", player_object, new Vector3(0.35f, -0.1f, 0.5f));
		player.Guns3 = Child("Guns3", player_object, new Vector3(0.4f, -0.1f, 0.5f));
		foreach (GameObject gun_light in new[] { player.Guns1, player.Guns2, player.Guns3 }) {
			// Renderers start with no material, so Program prints "-" for each light until a
			// script sets one.
			gun_light.AddComponent<Renderer>();
		}
		player.MaterialOn = Named("MaterialOn");
		player.MaterialOff = Named("MaterialOff");
		player.ruined = Named("ruined");

		GameObject beam = new GameObject("Beam") { tag = "Beam" };
		beam.AddComponent<LineRenderer>();
		beam.AddComponent<Light>();
		Beam_Movement beam_movement = beam.AddComponent<Beam_Movement>();
		beam_movement.beam_length = 5;
		beam_movement.beam_speed = 50;
		beam_movement.max_time = 2;
		beam_movement.max_bounces = 2;

		new GameObject("Charge Bar").AddComponent<Charge_Bar>();

		// Rune triggers span y 0.25 to 0.75, just above the floor.
		foreach ((string name, Vector3 at) in new[] { ("RuneTriangle", new Vector3(0, 0.5f, 3)), ("RuneSquare", new Vector3(3, 0.5f, 0)), ("RuneCircle", new Vector3(-3, 0.5f, 0)) }) {
			GameObject rune = Box(name, "Rune", at, new Vector3(0.5f, 0.5f, 0.5f), true);
			rune.AddComponent<Rune>();
			rune.AddComponent<Wobble>();
		}
		foreach ((string name, Vector3 at) in new[] { ("Enemy", new Vector3(0, 1, -8)), ("Hidden Enemy", new Vector3(8, 1, 8)) }) {
			// Triggers, so they don't block the player's Move; Program prints them by these names.
			Enemy enemy = Box(name, "Enemy", at, new Vector3(1, 2, 1), true).AddComponent<Enemy>();
			enemy.enemy_speed = 1.5f;
			enemy.tracking_timeout = 3;
			enemy.gameObject.AddComponent<Animator>();
			enemy.gameObject.AddComponent<NavMeshAgent>();
		}
		Box("Alter", "Interactable", new Vector3(-6, 1, -6), new Vector3(1, 2, 1), true);
		Box("Banner", "Interactable", new Vector3(6, 1, -6), new Vector3(1, 2, 1), true).AddComponent<Renderer>().materials = new[] { Named("Banner Cloth"), Named("Banner Trim"), Named("Banner Emblem") };

		GameObject pause_menu = new GameObject("Pause Menu");
		// The pause canvas stays enabled, unlike the two screens.
		pause_menu.AddComponent<Canvas>();
		pause_menu.AddComponent<Pause_Menu_Button>();
		GameObject death_screen = Screen_Canvas("Death Screen");
		death_screen.AddComponent<death_screen_script>();
		death_screen.AddComponent<QuitScript>();
		GameObject victory_screen = Screen_Canvas("Victory Screen");
		victory_screen.AddComponent<victory_scene_script>();
		victory_screen.AddComponent<QuitScript>();

		// Made last, so its Start runs after the Start of every other script built here, in the
		// first frame.
		new GameObject("Level Generator").AddComponent<Level_Gen>();
	}
}
