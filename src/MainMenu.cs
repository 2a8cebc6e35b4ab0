/*
 * Button handlers that load the "Main Level" scene or quit the application.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	void Start () {

	}

	void Update () {

	}
	public void BeginLevel () {
		Application.LoadLevel ("Main Level");
	}
	public void QuitGame () {
		Application.Quit ();
	}
}
