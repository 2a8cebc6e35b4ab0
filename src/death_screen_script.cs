/*
 * Shows the attached Canvas once the player is dead and has not won; nothing here hides it again.
 */
using UnityEngine;

public class death_screen_script : MonoBehaviour {
	public GameObject player_object;
	// Use this for initialization
	void Start () {
		player_object = GameObject.FindGameObjectWithTag ("Player");
	}

	void Update () {
		if (player_object.GetComponent<Player>().isDead && !GetComponent<Canvas>().enabled && !player_object.GetComponent<Player>().isVictory) {
			GetComponent<Canvas>().enabled = true;
		}
	}
}
