/*
 * Grows this bar's x scale while Player.GotRune is set, adding 0.1 each frame up to 3, so it fills
 * after 30 frames; otherwise the charge resets to 0.
 */
using UnityEngine;

public class Charge_Bar : MonoBehaviour {

	public Texture2D emptyTex;
	public Texture2D fullTex;
	public float period = 0.03f;
	private float nextActionTime;
	public Vector2 size = new Vector2(60, 20);
	public static float ChargeDisplay;
	// Use this for initialization
	void Start () {
	
	}

	void Update () {
		if (Player.GotRune) {
			ChargeDisplay += .1f;
			// Player only allows firing when the charge equals exactly 3, so this cap is what
			// makes that value reachable.
			if (ChargeDisplay > 3){
				ChargeDisplay = 3;
			}
			
		} else {
			ChargeDisplay = 0;
		}	
		gameObject.transform.localScale = new Vector3 (ChargeDisplay / 3, 0.417716f, 0.5711606f);
	}

}
