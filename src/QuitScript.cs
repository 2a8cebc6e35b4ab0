using UnityEngine;

public class QuitScript : MonoBehaviour {
	
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Loads the menu without touching timeScale.
	/// </summary>
	public void QuitLevel (){
		Application.LoadLevel ("main_menu");
	}
}
