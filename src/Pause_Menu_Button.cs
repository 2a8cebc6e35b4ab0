/*
 * Runs the in-level pause menu: Escape toggles the pause by zeroing or restoring Time.timeScale,
 * and each frame the attached Canvas is shown only while pauseScreen is true. Public methods
 * resume, quit to the main menu or reveal a controls list drawn in OnGUI.
 */
using UnityEngine;

public class Pause_Menu_Button : MonoBehaviour {
	public bool pauseScreen;
	private bool controls_on;
	public GameObject player_object;
	// Use this for initialization
	void Start () {
		player_object = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Escape is ignored once the player is dead or has won, so those screens cannot be paused
		// over.
		if (Input.GetKeyDown (KeyCode.Escape) && !player_object.GetComponent<Player>().isDead && !player_object.GetComponent<Player>().isVictory) {
			pauseScreen = Paused();
		}

		if (pauseScreen) {
			GetComponent<Canvas>().enabled = true;
		}else{
			GetComponent<Canvas>().enabled = false;
		}
	}
	void OnGUI () {
		// controls_on is never reset, so once shown the list returns on every later pause.
		if (pauseScreen && controls_on) {
			GUILayout.Label("Move: Horizontal / Vertical axes (WASD or arrow keys)");
			GUILayout.Label("Look: mouse");
			GUILayout.Label("Fire: Fire1 (left mouse button)");
			GUILayout.Label("Interact: E");
			GUILayout.Label("Pause: Escape");
		}
	}
	public void QuitLevel (){
		// Called while paused, this toggle restores timeScale to 1 before the load, so the next
		// scene does not start frozen.
		pauseScreen = Paused ();
		Application.LoadLevel ("main_menu");
	}
	public void Continue_Button () {
		pauseScreen = Paused ();
	}
	public void Controls_Button () {
		controls_on = true;
	}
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
