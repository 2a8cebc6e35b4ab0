using UnityEngine;

/// <summary>
/// Loads both room prefabs at runtime and places only the start room, at (10,0,10); the generic
/// room is loaded but never instantiated.
/// </summary>
public class Level_Gen : MonoBehaviour {
	public GameObject start_room;
	public GameObject generic_room;

	// Use this for initialization
	void Start () {
		//Load all de prefab assets.
		generic_room = (GameObject) Resources.Load("Prefabs/Map Tiles/Generic_Room");
		start_room = (GameObject) Resources.Load("Prefabs/Map Tiles/Player_Start_Room");
		//Build level!
		Instantiate(start_room, new Vector3(10,0,10), Quaternion.identity);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
