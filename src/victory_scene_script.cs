using UnityEngine;

public class victory_scene_script : MonoBehaviour {
	public GameObject player_object;
	// Use this for initialization
	void Start () {
		player_object = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// The mirror of the death screen check; this shows only when the player has won and is not
		// dead.
		if (!player_object.GetComponent<Player>().isDead && !GetComponent<Canvas>().enabled && player_object.GetComponent<Player>().isVictory) {
			GetComponent<Canvas>().enabled = true;
		}
	}
}
