// Starts each test from a freshly loaded scene of example/, with the scripts' static state as a new game has it.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {
	public static void Load (string level = "Main Level") {
		Charge_Bar.ChargeDisplay = 0;
		Controller.pauseScreen = Engine.quit = false;
		Time.timeScale = 1;
		Time.time = 0;
		foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" }) {
			Input.SetAxis(axis, 0);
		}
		Scenes.Register();
		Application.LoadLevel(level);
	}
	public static void Run (int frames) {
		for (int i = 0; i < frames; i++) {
			Engine.Frame();
		}
	}
	/// <summary>Holds the axis at value for the frames, then lets it go.</summary>
	public static void Hold (string axis, float value, int frames) {
		Input.SetAxis(axis, value);
		Run(frames);
		Input.SetAxis(axis, 0);
	}
	public static void Press (string key_or_button) {
		Input.Press(key_or_button);
		Run(1);
	}
	/// <summary>Walks forward into RuneTriangle and waits for the full charge.</summary>
	public static void TakeRuneAndCharge () {
		Hold("Vertical", 1, 20);
		Run(32);
	}
	public static GameObject Find (string name) => Engine.Objects.Find(o => o.name == name);
	public static GameObject player => Find("Player");
	public static Player script => player.GetComponent<Player>();
	public static LineRenderer beam => Find("Beam").GetComponent<LineRenderer>();
	public static bool On (string canvas) => Find(canvas).GetComponent<Canvas>().enabled;
	public static string Lights => string.Join(" ", new[] { script.Guns1, script.Guns2, script.Guns3 }.Select(g => g.GetComponent<Renderer>().material.name));
	public static void Near (Vector3 expected, Vector3 actual, float within = 0.01f) {
		Assert.True(Vector3.Distance(expected, actual) < within, $"expected {expected}, got {actual}");
	}
}
