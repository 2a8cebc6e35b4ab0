using UnityEngine;

/// <summary>
/// attached_to is always reset to false at Start, whatever the inspector value.
/// </summary>
public class SnapPoint : MonoBehaviour {
	public bool attached_to;
	public int connector_num;

	//Type will tell what can attach to this?
	public string connector_type;
	// Use this for initialization
	void Start () {
		attached_to = false;	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
