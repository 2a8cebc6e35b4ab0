using UnityEngine;
//Gun control script handles firing the beam
public class Gun_Control : MonoBehaviour {
	//Get the main camera
	private Camera main_cam;
	private GameObject beam_object;
	private GameObject gun_cam;
	// Use this for initialization
	void Start () {
		gun_cam = GameObject.FindGameObjectWithTag ("Gun");
		beam_object = GameObject.FindGameObjectWithTag ("Beam");
		main_cam = GetComponent<Camera> ();
	}
	
	// Update is called once per frame
	void Update () {
		//If the user fires and can fire, and the game is not paused
		if(Input.GetButtonDown("Fire1") && Player.able_to_fire && Time.timeScale != 0.0f){
			// Ammo and charge are spent even when the ray hits nothing and no beam is fired.
			FireBeam();
			//Decrease amount of ammo
			Player.ammo--;
			//Decrease amount of charge fort the beam
			Charge_Bar.ChargeDisplay = 0;
		}
	}
	/// <summary>
	/// Fires a ray from the camera centre and starts the beam toward the first surface hit; a miss
	/// produces no beam.
	/// </summary>
	void FireBeam (){
		RaycastHit hit;
		//Set the ray equal to the center of the main_cam
		Vector3 ray_origin = main_cam.transform.position;
		//Direction is staight along the positive z-axis of the main_cam
		Vector3 ray_direction = main_cam.transform.forward;
		//Create the ray cast
		Ray ray = new Ray (ray_origin, ray_direction);
		if (Physics.Raycast (ray, out hit)) {
			//Begin the beam
			beam_object.GetComponent<Beam_Movement>().BeamFromGun();
			//Update its insitial hit_location to be where we took the first hit
			//Because of bouncing the final location could be different
			beam_object.GetComponent<Beam_Movement>().UpdateHitLocation(hit.point, gun_cam.transform.forward, hit.normal);
			Transform object_hit = hit.transform;
			//Check if the hit was an enemy
			if (object_hit.tag == "Enemy") {
				beam_object.GetComponent<Beam_Movement>().enemy_hit = true;
				// The destroy delay lets the enemy die about when the beam tip arrives, using the
				// same distance over beam_speed timing as a bounce hit.
				Destroy (hit.transform.gameObject, Vector3.Distance(gun_cam.transform.position, hit.point)/beam_object.GetComponent<Beam_Movement>().beam_speed + .1f);
			}
		}
	}
}
