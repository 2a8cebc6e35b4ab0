/*
 * Tracks the player's rune, ammo, health and interactions, sharing rune and firing state through
 * static fields that Charge_Bar and Gun_Control read and write. Touching a Rune-tagged trigger
 * attaches it and grants 3 ammo; each frame RuneCheck allows firing only with ammo left and a
 * charge of exactly 3, and drops and destroys the rune once ammo reaches 0. AmmoCheck lights one
 * gun model per remaining round, and E at an interactable either flags victory or swaps a
 * material.
 */
using UnityEngine;
using UnityEngine.UI;
public class Player : MonoBehaviour {
	
	private UnityEngine.UI.Text txt;
	private Collider Rune_collider;
	private int playerhp = 2;
	public static bool GotRune;
	public static int ammo;
	public static bool able_to_fire;
	public static string RuneType;
	public Material MaterialOn;
	public Material MaterialOff;
	public Material ruined;
	private Material[] myMaterials;
	public GameObject Guns1;
	public GameObject Guns2;
	public GameObject Guns3;
	private GameObject banner;
	public bool isDead;
	public bool isVictory;
	private bool interaction;
	private bool ePress;

	private float delay;
	
	void Start () {
		// The static rune state outlives a scene load, so each level starts without a rune.
		GotRune = false;
		able_to_fire = false;
		ammo = 0;
		RuneType = "None";
	}

	void Update () {
		RuneCheck();
		AmmoCheck();
		if (interaction) {
			// delay grows 0.1 per frame, so the interaction window closes after about 50 frames.
			delay = delay + .1f;
			if (delay >= 5){
				delay = 0;
				interaction = false;
			}
		
	
		}
		if (Input.GetKeyDown(KeyCode.E) && interaction) {
			if (banner.name == "Alter") {
				isVictory = true;
			}else{
				myMaterials = banner.GetComponent<Renderer>().materials;
				// Replaces the third material slot, so the interactable's renderer needs at least
				// three materials.
				myMaterials[2] = ruined;
				banner.GetComponent<Renderer>().materials = myMaterials;
			}
		}

		// playerhp starts at 2 and drops once per Enemy trigger entry, so two enemy touches set
		// isDead.
		if (playerhp <= 0) {
			isDead = true;
		}
	}
	void OnGUI () {
		if (interaction) {
			GUI.Label(new Rect(Screen.width / 2 - 50, Screen.height / 2 + 250, Screen.width - 100, 120), "Press E to Interact");
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// The GotRune check stops a second rune from being picked up while one is held.
		if (other.gameObject.tag == "Rune" && GotRune == false) {
			Rune_collider = other.GetComponent<Collider>();
			other.transform.position = transform.position;
			Rune_collider.enabled = false;
			other.transform.parent = gameObject.transform;
			other.transform.localRotation = Quaternion.Euler (0, 180, 180);
			other.transform.localPosition = new Vector3(0.372f, -.091f, .637f);
			GotRune = true;
			if(other.gameObject.name == "RuneTriangle"){
				RuneType = "Triangle";
			}
			if (other.gameObject.name == "RuneSquare"){
				// This exact spelling is what RuneCheck compares against, so both must change
				// together.
				RuneType = "Sqaure";
			}
			if (other.gameObject.name == "RuneCircle"){
				RuneType = "Circle";
			}
			ammo = 3;
		}
		if (other.gameObject.tag == "Interactable" && interaction == false) {
			interaction = true;
			banner = other.gameObject;
			Debug.Log(banner.name);
		}
		if (other.gameObject.tag == "Enemy") {
			Debug.Log (playerhp);
			playerhp--;
		}
	}
	void RuneCheck(){
		if ((ammo != 0) && Charge_Bar.ChargeDisplay == 3) {
			able_to_fire = true;
		} else {
			able_to_fire = false;
		}
		if (ammo == 0) {
			GotRune = false;
		}
		if(GotRune == false){
			// RuneType maps back to the child name set at pickup, and resetting it to "None" makes
			// each destruction happen only once.
			if (RuneType == "Triangle" && RuneType != "None"){
				Destroy (transform.FindChild("RuneTriangle").gameObject);
				RuneType = "None";
			}
			if (RuneType == "Sqaure" && RuneType != "None"){
				Destroy (transform.FindChild("RuneSquare").gameObject);
				RuneType = "None";
			}
			if (RuneType == "Circle" && RuneType != "None"){
				Destroy (transform.FindChild("RuneCircle").gameObject);
				RuneType = "None";
			}
		}
	}
	void AmmoCheck(){
		// Ammo values outside 0 to 3 leave the gun materials as they were.
		if (ammo == 1){
			Guns1.GetComponent <Renderer>().material = MaterialOn;
			Guns2.GetComponent <Renderer>().material = MaterialOff;
			Guns3.GetComponent <Renderer>().material = MaterialOff;
		}
		if (ammo == 2){
			Guns1.GetComponent <Renderer>().material = MaterialOn;
			Guns2.GetComponent <Renderer>().material = MaterialOn;
			Guns3.GetComponent <Renderer>().material = MaterialOff;
		}
		if (ammo == 3){
			Guns1.GetComponent <Renderer>().material = MaterialOn;
			Guns2.GetComponent <Renderer>().material = MaterialOn;
			Guns3.GetComponent <Renderer>().material = MaterialOn;
		}
		if (ammo == 0){
			Guns1.GetComponent <Renderer>().material = MaterialOff;
			Guns2.GetComponent <Renderer>().material = MaterialOff;
			Guns3.GetComponent <Renderer>().material = MaterialOff;
		}
	}
}
