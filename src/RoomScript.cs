using UnityEngine;

/// <summary>
/// Holds only a list of snap points set in the inspector; it has no behaviour.
/// </summary>
public class RoomScript : MonoBehaviour {
	public GameObject[] snap_points;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
