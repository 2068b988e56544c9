/*
 * Moves a player with an on-screen joystick in two modes. Outside aiming, the joystick sets a
 * camera-relative facing that the body turns toward while running forward. While aiming, the
 * body's yaw follows the camera pivot and the joystick strafes or walks. Aim toggles the mode and
 * the camera view, and Fire raycasts from the pivot to hit objects tagged Zombie.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour {

	public enum AnimState
	{
		Idle,
		Run,
		Walk,
		Aim,
		AimLeftWalk,
		AimRightWalk,
		AimBackWalk,
		AimForwardWalk,
		Fire,
		Reload,
		Hit,
		Die
	}

	public const float ROTATE_SPEED = 15.0f;
	public  CNAbstractController MovementJoystick;
	/// <summary>
	/// İnternal Variables
	/// </summary>
	private  CharacterController _characterController;
	private  Transform _mainCameraTransform;
	private  Transform _transformCache;
	private  Transform _playerTransform;
	
	public Animator playerAnimator;
	public Transform cameraPivot;
	public float runSpeed = 5;
	public float walkSpeed=5;
	public bool stopMovement = true;
	/// <summary>
	/// Starts true, so the player begins in aiming mode.
	/// </summary>
	private bool isAiming = true;
	public CameraFollowExample cam;
	float AimAngeloffset = 45;
	private AnimState currAnimt;

	Quaternion TargetRotatin;
	// Use this for initialization
	void Start () {
		_mainCameraTransform = Camera.main.GetComponent<Transform>();
		_transformCache = GetComponent<Transform>();
		_playerTransform = transform;
		MovementJoystick.ControllerMovedEvent += OnJoyStickMoved;
		MovementJoystick.FingerLiftedEvent += OnJoyStickFingerLift;
		MovementJoystick.FingerTouchedEvent += OnJoyStickFingerDown;
		TargetRotatin = transform.rotation;
	}
	
	void OnJoyStickMoved(Vector3 movement, CNAbstractController arg2){

		if (!isAiming) {
			// Joystick y maps to world z, and adding the pivot's yaw makes the direction
			// camera-relative. For example, pushing right gives 90°, and with the pivot at 30° the
			// target yaw is 120°.
			TargetRotatin = Quaternion.LookRotation(new Vector3(movement.x, 0, movement.y) - new Vector3(0,0,0));
			TargetRotatin.eulerAngles = TargetRotatin.eulerAngles + new Vector3(0,cameraPivot.eulerAngles.y,0);
		}
		// Snaps the animated model back to ground level if its local y has drifted above 0.01.
		if(playerAnimator.gameObject.transform.localPosition.y >0.01)
			playerAnimator.gameObject.transform.localPosition = new Vector3(playerAnimator.gameObject.transform.localPosition.x,0,playerAnimator.gameObject.transform.localPosition.z);
	}

	void OnJoyStickFingerLift(CNAbstractController arg2){
		stopMovement = true;
		if(!isAiming){ 
			AimAngeloffset = 0;
			setPlayAnimState(AnimState.Idle);
		}
		else{ 
			setPlayAnimState(AnimState.Aim);
			AimAngeloffset = 45;
		}
		// Zeroes the animated model's local position and rotation while the Animator is briefly
		// disabled, so each finger change starts from the same offset.
		playerAnimator.enabled = false;
		playerAnimator.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0);
		playerAnimator.gameObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0);
		playerAnimator.enabled = true;
	}

	void OnJoyStickFingerDown(CNAbstractController arg2){
		stopMovement = false;
		if(!isAiming){ 
			AimAngeloffset = 45;
			setPlayAnimState(AnimState.Run);
		}
		else{ 
		}
		
		playerAnimator.enabled = false;
		playerAnimator.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0);
		playerAnimator.gameObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0);
		playerAnimator.enabled = true;

	}

	// Update is called once per frame
	void Update () {
		if(!stopMovement){

			if (!isAiming) {
				transform.Translate (transform.forward* Time.deltaTime*runSpeed, Space.World);
			} else if (Mathf.Abs (MovementJoystick.GetAxis ("Horizontal"))+Mathf.Abs (MovementJoystick.GetAxis ("Vertical")) > 0) {
					if(Mathf.Abs (MovementJoystick.GetAxis ("Horizontal")) > Mathf.Abs (MovementJoystick.GetAxis ("Vertical"))){
								

						if(MovementJoystick.GetAxis ("Horizontal") >0){
							setPlayAnimState(AnimState.AimRightWalk);
							transform.Translate (transform.right * walkSpeed* Time.deltaTime, Space.World);
						}
						else{
							setPlayAnimState(AnimState.AimLeftWalk);
							transform.Translate (transform.right * -walkSpeed* Time.deltaTime, Space.World);
							
						}

					}
					else{

						if(MovementJoystick.GetAxis ("Vertical") >0){
							transform.Translate (transform.forward * walkSpeed* Time.deltaTime, Space.World);
						}
						else{
							transform.Translate (transform.forward * -walkSpeed* Time.deltaTime, Space.World);
						}
						setPlayAnimState(AnimState.Walk);
					}
			}
	     }
		if (isAiming) {
			
			transform.localEulerAngles = new Vector3 (0, cameraPivot.eulerAngles.y, 0);
			} else {
				// Blends a fixed 5% per frame, so the turn rate depends on frame rate.
				transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotatin, 0.05f);
			}

	}

	public void Aim(){
		if (!isAiming) {
			isAiming = true;
			// Entering aim turns the body to the pivot plus AimAngeloffset on yaw. After that, the
			// aiming branch of Update sets the yaw to the pivot every frame.
			transform.localEulerAngles = new Vector3 (cameraPivot.eulerAngles.x, cameraPivot.eulerAngles.y + AimAngeloffset, cameraPivot.eulerAngles.z);

			if(currAnimt == AnimState.Run  ){
				AimAngeloffset = 0;
				setPlayAnimState(AnimState.Walk);
			}
			else if( currAnimt == AnimState.Idle ){
				AimAngeloffset = 45;
				setPlayAnimState(AnimState.Aim);
			}
			cam.AimView();
		} else {
			iTween.RotateTo (gameObject, new Vector3 (0, cameraPivot.eulerAngles.y, 0), 1); 
			// Only the Aim and Walk states leave aiming. Aim leaves at once; Walk switches to Run
			// and clears isAiming after 0.5 seconds through enableAiming.
			if ( currAnimt == AnimState.Aim ) {
				setPlayAnimState(AnimState.Idle);
				isAiming = false;
			}
			else if ( currAnimt == AnimState.Walk) {
				setPlayAnimState(AnimState.Run);
				StartCoroutine(enableAiming(false));
			}
			cam.defaultView();
		}
	}
	
	IEnumerator enableAiming(bool state){
		
		yield return new WaitForSeconds (0.5f);
		isAiming = state;
	}
				
			
	
	void setPlayAnimState(AnimState state){
		currAnimt = state;
		// The Animator receives the enum's integer, so reordering AnimState changes which
		// animation each value triggers.
		playerAnimator.SetInteger ("State", (int)state);
	}

	public void Fire()
	{
		if (isAiming) {
			playerAnimator.SetTrigger("Fire");
			Debug.DrawRay(cameraPivot.position, cameraPivot.forward*500,Color.red,10);
			RaycastHit hit;
			// Hits only the first collider within 500 units along the pivot's forward, and only
			// objects tagged Zombie are told they were hit.
			if (Physics.Raycast (cameraPivot.position, cameraPivot.forward, out hit, 500)) 
			{
				if(hit.collider.gameObject.tag == "Zombie"){
					hit.collider.gameObject.GetComponent<Zombie>().OnHit();
				}
			}
		}
	}

}
