/*
 * Escape or an on-screen button toggles a global pause by setting Time.timeScale to 0 or 1.
 */
using UnityEngine;

public class Controller : MonoBehaviour {
	public static bool pauseScreen;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			pauseScreen = Paused();
		}
	}
	void OnGUI () {
		if (pauseScreen) {
			GUILayout.Label("Game is paused!");
			if (GUILayout.Button ("Click me to unpause")) {
				pauseScreen = Paused ();
			}
		}
		
	}	
	/// <summary>
	/// Flips timeScale and returns the new paused state; the state is read from timeScale, not from
	/// pauseScreen.
	/// </summary>
	bool Paused () {
		if (Time.timeScale == 0.0f) {
			Time.timeScale = 1.0f;
			return false;
		} else {
			Time.timeScale = 0.0f;
			return true;
		}
	}
}
