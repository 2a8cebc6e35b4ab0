using UnityEngine;

/// <summary>
/// Moves the CharacterController with WASD input and turns the view with the mouse. The class name
/// hides UnityEngine.Camera inside this project.
/// </summary>
public class Camera : MonoBehaviour {

	private float rotationY;

	//public variables to change
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;

	public float speed = 6.0F;
	public float jumpSpeed = 8.0F;
	public float gravity = 20.0F;
	public float sensitivityX = 10F;
	public float sensitivityY = 10F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -60F;
	public float maximumY = 60F;

	//Move direction
	private Vector3 moveDirection = Vector3.zero;
	
	void Update() {
		
		
		// Input is only read on the ground, so the player keeps their horizontal speed in the air
		// and cannot steer.
		CharacterController controller = GetComponent<CharacterController>();
		
		//Move around while on the ground
		if (controller.isGrounded) {
			
			//Get the player input vector 
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			//Broadcast to point direction
			moveDirection = transform.TransformDirection(moveDirection);
			//Stretch
			moveDirection *= speed;
		}
		
		//Gravity
		moveDirection.y -= gravity * Time.deltaTime;
		// Gravity builds up in moveDirection.y every frame and is only reset when the player lands
		// and the vector is rebuilt.
		controller.Move(moveDirection * Time.deltaTime);


		//Camera rotation
		if (axes == RotationAxes.MouseXAndY)
		{
			//read the mouse axis
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
			
			// The vertical angle is stored rather than read back from the transform, because
			// read-back Euler angles wrap to 0–360 and would break the clamp.
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;

			//creates a bounds based upon a float
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);

			// The sign is negated so that moving the mouse up looks up.
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);

		}else if (axes == RotationAxes.MouseX)
		{
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;

			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);

			transform.localEulerAngles = new Vector3( -rotationY, transform.localEulerAngles.y, 0);
		
		}
	}
}
