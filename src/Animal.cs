/*
 * Drives a CharacterController from an on-screen AnimalJoystick. Each frame the stick's horizontal
 * offset turns the body, and the larger of the two stick axes scales forward or backward speed. A
 * separate downward velocity builds up gravity and is cleared on landing. A short downward raycast
 * then picks the Walk or Run animation and sets the speed used on the next frame, and the run
 * button callbacks toggle isRun between the two. Start must run first, because it picks the animal
 * model by index and caches the joystick and the controller.
 */
using UnityEngine;

public class Animal: MonoBehaviour {

	public GameObject moveJoystickObject;
	AnimalJoystick moveJoystick;
	private float finalSpeed;

	public GameObject[] AnimalObjectArray;
	public GameObject AnimalObject;
	public int selectedAnimalno;

	
	public float jumpSpeed;
	public float runSpeed;
	int enemyLayer,obstaclelayer;
	
	GameObject[] List_of_Animals;
	GameObject[] List_of_rabbit;
	GameObject[] List_of_goats;
	private CharacterController character;
	private Vector3 velocity;
	DialogButton jumpButton;
	public float speed = 4.0f;
	private Vector3 moveDirection = Vector3.zero;
	 public bool run = false;
	bool notify;
	public Camera hudcamera;
	bool show = false;
	 float distance;
	public bool isRun;
	public int maxSelectedAnimalNo = 4;
	RaycastHit hit;

	// Use this for initialization
    void Start () {
	
		// selectedAnimalno must be a valid index into AnimalObjectArray. It is read only here, so
		// changing it later does not swap the model.
		AnimalObject = AnimalObjectArray[selectedAnimalno];

		Debug.Log ("SelectedAnimalno [Animal Script] = " + selectedAnimalno);
		moveJoystick = moveJoystickObject.GetComponent<AnimalJoystick>();
		character=GetComponent<CharacterController>();
		
	
	}
	

	/// <summary>
	/// Holding the run button sets isRun, which CheckRaycasting reads to choose Run over Walk.
	/// </summary>
	public void OnRunButtonDown()
	{
		isRun = true;
	}

	public void OnRunButtonUp()
	{
		isRun = false;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log (AnimalObject.animation.isPlaying);
		Debug.Log (AnimalObject.name);
		
		Vector2 joystickMagnitude = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs(moveJoystick.GetPosition().y));
		
		// Speed follows whichever stick axis is pushed further. For example, speed 4 with the
		// stick at (0.3, -0.8) gives 4 × 0.8 = 3.2.
		finalSpeed = speed * (joystickMagnitude.x > joystickMagnitude.y ? joystickMagnitude.x : joystickMagnitude.y);
		
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		transform.Rotate(0, moveJoystick.GetPosition().x, 0);

		// A negative vertical stick value reverses direction, so the example above moves backward
		// at 3.2 instead of forward.
		if (moveJoystick.GetPosition().y < 0) {	
			character.SimpleMove( forward * -finalSpeed);
		} else 
		{
			character.SimpleMove( forward * finalSpeed);
		}
		
		transform.Rotate(0,moveJoystick.GetPosition().x,0);
		
		   // Apply gravity
        moveDirection.y -= 13 * Time.deltaTime;

        // Move the controller
        character.Move(moveDirection * Time.deltaTime);
		// On the ground the fall starts again from rest.
		if (character.isGrounded)
			moveDirection.y = 0;
		
	
		// Idle plays only when the stick is centred vertically and the animal is not rising;
		// otherwise the ground check picks Walk or Run.
		if(moveJoystick.GetPosition().y == 0 && moveDirection.y <= 0)
		{
			AnimalObject.animation.CrossFade("Idle");
		}
		else
		{
			CheckRaycasting();
		}
		
	}
	
	/// <summary>
	/// Casts 2.5 units straight down from 0.45 above the pivot to test for ground. On a hit it
	/// plays Run at speed 10 or Walk at speed 9, depending on isRun, and that speed replaces the
	/// inspector value in the next frame's finalSpeed. With no hit it plays Idle and returns false.
	/// </summary>
	public bool CheckRaycasting()
	{
		
		Vector3 pos = new Vector3 (transform.position.x, transform.position.y + 0.45f, transform.position.z);
		if (Physics.Raycast (pos, transform.TransformDirection (Vector3.down), out hit,2.5f)) {
						if (isRun) {
							AnimalObject.animation.CrossFade ("Run");
							speed = 10.0f;
						} else {
							AnimalObject.animation.CrossFade ("Walk");
							speed = 9.0f;
						}
						return true;
				} else {
					AnimalObject.animation.CrossFade ("Idle");
					
					return false;
				}
	}

	public void mover()
	{
	}

}
