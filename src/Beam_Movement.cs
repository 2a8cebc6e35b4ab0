using UnityEngine;

//Fires when user hits binds mouse and keyboard, activates front end of beam object
//If pivot is needed beam bends
public class Beam_Movement : MonoBehaviour {
	//Components and objects for beam
	private LineRenderer player_beam;
	/// <summary>
	/// The beam object and the line renderer are the same tagged object, so moving it also moves
	/// its light.
	/// </summary>
	private GameObject beam_object;
	private GameObject gun_cam;

	private Vector3 hit_location;

	//Booleans for manipulating where the beam should be located
	private bool moving;
	private bool pivoting;
	private bool stretching;
	private bool shrinking;
	private bool active;
	public bool enemy_hit;

	//Values for changing the beam length and speed
	public float beam_length;
	public float beam_speed;
	public float max_time;
	private float fire_time;
	private float fade_value;
	public int max_bounces;
	private int num_bounces;

	//Vectors for determining direction of bounce
	private Vector3 start_location;
	private Vector3 end_location;
	private Vector3 pivot_location;
	private Vector3 current_direction;
	private Vector3 surface_normal;

	//length value
	private float current_length;

	/// <summary>
	/// Runs once; the beam starts as a zero-length line at the origin with its light off until
	/// BeamFromGun is called.
	/// </summary>
	void Start () {
		//Get the gun_cam
		gun_cam = GameObject.FindGameObjectWithTag("Gun");
		//Get the beam obejct's reference to set the vertices
		player_beam = GameObject.FindGameObjectWithTag ("Beam").GetComponent<LineRenderer> ();
		beam_object = GameObject.FindGameObjectWithTag ("Beam");

		//Set booleans to shrink beam to nothing
		moving = false;
		pivoting = false;
		stretching = false;
		shrinking = false;
		enemy_hit = false;

		num_bounces = 0;
		fire_time = 0;
		fade_value = 1;

		start_location = new Vector3 (0,0,0);
		end_location = new Vector3 (0,0,0);
		current_length = 0;

		player_beam.SetPosition (0, start_location);
		player_beam.SetPosition (1, end_location);
		//Turn off the light
		beam_object.GetComponent<Light>().enabled = false;
	}
	
	/// <summary>
	/// The phases run in order stretch, move, pivot, shrink, so a flag set by an earlier phase can
	/// act in the same frame.
	/// </summary>
	void Update () {
		//Set the beam location to be the midpoint of the line
		beam_object.transform.position = start_location + (end_location - start_location) / 2;
		current_length = Vector3.Distance (start_location, end_location);
		//Check if time limit has been hit.
		if (Time.time - fire_time >= max_time) {
			// After max_time the fade runs every frame until fade_value reaches zero, then all
			// phase flags are cleared and the beam freezes where it is.
			FadeOutBeam();
		}
		//If it is the initial stages of firing stretch
		if (stretching) {
			player_beam.SetWidth(.1f,.25f);
			// Stretching ends either when the tip reaches the hit point or when the line reaches
			// beam_length, so the beam is never longer than beam_length while growing.
			if (current_length < beam_length) {
				end_location = Vector3.MoveTowards (end_location, hit_location, beam_speed * Time.deltaTime);
				player_beam.SetPosition (1, end_location);
				//If the end point of the line hits a collider
				if (end_location == hit_location) {
					stretching = false;
					moving = true;
				}
			} else {
				stretching = false;
				moving = true;
			}
		}	
		//If the beam is between two points move it forward
		if (moving) {
			//Keep moving until the end point hits the destination
			if (end_location != hit_location) {
				// Both ends move at the same speed, so the line keeps its length while it slides
				// toward the hit point.
				start_location = Vector3.MoveTowards (start_location, hit_location, beam_speed * Time.deltaTime);
				end_location = Vector3.MoveTowards (end_location, hit_location, beam_speed * Time.deltaTime);
				player_beam.SetPosition (0, start_location);
				player_beam.SetPosition (1, end_location);
			//If it has hit its destination
			} else {
				moving = false;
				//If the number of bounces has not been hit yet
				if (num_bounces < max_bounces && !enemy_hit) {
					//Increase number of bounces
					num_bounces ++;
					//Set to be pivoting
					pivoting = true;
					//Set the pivot location to be where we ended up
					pivot_location = hit_location;
					//Set the render to to have 3 vertices
					player_beam.SetVertexCount(3);
					//Create reflection ray
					RaycastHit hit;
					// Reflects the incoming direction about the wall normal; a ray that hits
					// nothing leaves hit_location unchanged and the pivot phase then has nowhere
					// new to go.
					Ray bounce = new Ray(hit_location, Vector3.Reflect(current_direction, surface_normal));
					//Cast the ray to another location
					if (Physics.Raycast(bounce, out hit)) {
						UpdateHitLocation(hit.point,  bounce.direction, hit.normal);
						Transform object_hit = hit.transform;
						if (object_hit.tag == "Enemy") {
							// The delay roughly matches the time the beam tip needs to reach the
							// enemy, for example 5 units at speed 50 gives 0.1 + 0.1 = 0.2
							// seconds.
							Destroy(hit.transform.gameObject, Vector3.Distance(pivot_location, hit.point)/beam_speed + .1f);
							enemy_hit = true;
						}
					}
				//If it has hit its max number of bounces
				} else {
					shrinking = true;

				}
			}
		}
		//If the beam was bounced in a new direction
		if (pivoting) {
			//Keep moving until the vertices hit respective spots
			if (start_location != pivot_location) {
				// The tail walks to the corner while the tip walks on, so the middle vertex holds
				// the bend until the tail reaches it.
				start_location = Vector3.MoveTowards (start_location, pivot_location, beam_speed * Time.deltaTime);
				end_location = Vector3.MoveTowards (end_location, hit_location, beam_speed * Time.deltaTime);
				player_beam.SetPosition (0, start_location);
				player_beam.SetPosition (1, pivot_location);
				player_beam.SetPosition (2, end_location);
			//If it hits both locations set to have 2 vertices and move through the next set of if statements
			} else {
				pivoting = false;
				moving = true;
				// Once the tail reaches the corner the bend is gone, so the line drops back to two
				// vertices.
				player_beam.SetVertexCount(2);
				player_beam.SetPosition (0, start_location);
				player_beam.SetPosition (1, end_location);
			}
		}
		//If the beam is shrinking
		if (shrinking) {
			// The wider end now sits at the tip, the reverse of the stretching width.
			player_beam.SetWidth(.25f,.1f);
			if (start_location != hit_location) {
				start_location = Vector3.MoveTowards (start_location, hit_location, beam_speed * Time.deltaTime);
				player_beam.SetPosition (0, start_location);
			} else {
				shrinking = false;
				beam_object.GetComponent<Light>().enabled = false;
			}
		}
	}
	//Method for fading out the beam -> This only work for a linerender, not a trail render
	void FadeOutBeam (){
		// Called every frame past max_time, so fade_value falls by deltaTime each frame and takes
		// about one second to reach zero.
		if (fade_value > 0) {
			fade_value -= Time.deltaTime;
			player_beam.SetColors(new Color(1,1,1, fade_value), new Color (1,1, 1, fade_value));
			beam_object.GetComponent<Light>().color = new Color(fade_value,fade_value, fade_value, 1);
		} else {
			moving = false;
			pivoting = false;
			stretching = false;
			shrinking = false;
		}
	}
	//Sets up the beam origin to the gun_cam origin
	public void BeamFromGun(){
		// Resets the colour, light, bounce count and timer so that a new shot is not affected by
		// the fade of the last one.
		start_location = gun_cam.transform.position;
		end_location = start_location;
		player_beam.SetVertexCount(2);
		player_beam.SetPosition (0, start_location);
		player_beam.SetPosition (1, end_location);
		stretching = true;
		enemy_hit = false;
		num_bounces = 0;
		fire_time = Time.time;
		beam_object.GetComponent<Light>().enabled = true;
		fade_value = 1;
		player_beam.SetColors(new Color(1,1,1, fade_value), new Color (1,1, 1, fade_value));
		beam_object.GetComponent<Light>().color = new Color(fade_value,fade_value, fade_value, 1);
	}
	//Update the hit location for each instance
	public void UpdateHitLocation(Vector3 new_location,Vector3 beam_direction, Vector3 hit_normal){
		// Called by the gun for the first hit and by the bounce logic for each later hit.
		surface_normal = hit_normal;
		current_direction = beam_direction;
		hit_location = new_location;
	}
}
