using UnityEngine;

/// <summary>
/// Chases the player while it can see them, and keeps tracking their live position for
/// tracking_timeout seconds after losing sight.
/// </summary>
public class Enemy : MonoBehaviour {
	//Speed of enemy unit
	public  float enemy_speed;
	//To find player
	private GameObject player_object;
	//Animation controller
	private Animator animator;
	//For raycasting purposes
	private LayerMask layerMask;
	//For player tracking if player if out of sight
	private bool tracking_player;
	private float last_saw_player;
	private bool player_in_sight;
	public float tracking_timeout;
	
	// Use this for initialization
	void Start () {
		//Set up all the private object variables
		player_in_sight = false;
		player_object = GameObject.FindGameObjectWithTag ("Player");
		animator = GetComponent<Animator> ();
		// NameToLayer returns a layer index, not a bit mask, so this value is not a mask of the
		// Default layer.
		layerMask = LayerMask.NameToLayer ("Default");
		tracking_player = false;
		//Set the nav mesh agent to the enemy speed
		GetComponent<NavMeshAgent> ().speed = enemy_speed;
	}
	
	// Update is called once per frame
	void Update () {
		//If player is being tracked and they are last seen
		//Track last known location
		if (tracking_player && !player_in_sight) {
			//Puts it into tracking animation
			animator.SetBool("tracking_player", true);
			NavMeshAgent agent = GetComponent<NavMeshAgent> ();
			// The agent is sent to the player's current position, not to where they were last
			// seen.
			agent.destination = player_object.transform.position;
			//A new destination does not undo an earlier Stop
			agent.Resume();
			//If last known location wasn't found within the timeout
			//The enemy has lost the player
			if (Time.time - last_saw_player >= tracking_timeout ) {
				tracking_player = false;
				agent.Stop();
			}
		}
		//Set up the raycast for the enemies
		RaycastHit hit;
		Ray ray = new Ray (transform.position, player_object.transform.position - transform.position);
		// Layer 2 is Ignore Raycast, so the line-of-sight ray does not hit the enemy's own
		// collider.
		transform.gameObject.layer = 2;//Should be transparent layer like UI
		if (Physics.Raycast (ray, out hit)) {
			//If the hit target is the player
			if (hit.transform.tag == "Player") {
				//Set their line of sight and that they saw the player
				player_in_sight = true;
				last_saw_player = Time.time;
				tracking_player = true;
				//These next few variables will face the enemy towards the player
				float x, z, dx, dz;
				float destination_angle;
				//Face the enemy player
				x = transform.position.x;
				z = transform.position.z;
				dx = player_object.transform.position.x - x;
				dz = player_object.transform.position.z - z;
				// These branches compute a compass yaw, clockwise from +z. For example dx=1 and
				// dz=1 gives 90-45 = 45 degrees. Mathf.Rad2Deg converts radians to degrees.
				if (dx > 0) {
					if (dz > 0) {
						destination_angle = 90 - Mathf.Atan (Mathf.Abs (dz) / Mathf.Abs (dx)) * Mathf.Rad2Deg;
					} else if (dz < 0) {
						destination_angle = 90 + Mathf.Atan (Mathf.Abs (dz) / Mathf.Abs (dx)) * Mathf.Rad2Deg;
					} else {
						destination_angle = 90;
					}  
				} else {
					if (dx < 0) {
						if (dz > 0){
							destination_angle = 270 + Mathf.Atan (Mathf.Abs (dz) / Mathf.Abs (dx)) * Mathf.Rad2Deg;
						} else if (dz < 0){
							destination_angle = 270 - Mathf.Atan (Mathf.Abs (dz) / Mathf.Abs (dx)) * Mathf.Rad2Deg;
						} else {
							destination_angle = 270;
						}
					} else {
						if (dz >= 0) {
							destination_angle = 0;
						} else {
							destination_angle = 180;
						}
					}
				}
				//Set the enemy to face the player
				transform.rotation = Quaternion.Euler(0, destination_angle, 0);
				//Move the enemy towards the player's location
				transform.position = Vector3.MoveTowards(transform.position, player_object.transform.position, enemy_speed * Time.deltaTime);
				//If the enemy can't see the player it also can't track it
			}else{
				player_in_sight = false;
			}
			//Re-establish the layer as a non-transparent layer
			transform.gameObject.layer = 8;
		}
	}
}
