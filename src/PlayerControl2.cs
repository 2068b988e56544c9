/*
 * Moves a player with an on-screen joystick in two modes. In free mode the body turns toward a
 * camera-relative direction while running. In aim mode the body copies the camera pivot's full
 * rotation, and the joystick strafes or walks. Aim toggles the mode; Fire flashes the muzzle,
 * plays a sound and raycasts for headshots or enemies, reporting through the MouseLook controller.
 * Two static events let other code react to joystick movement and aim presses.
 */
using UnityEngine;
using System;
using System.Collections;

public class PlayerControl2 : MonoBehaviour {

	public enum AnimState
	{
		Idle,
		Run,
		Walk,
		Aim,
		AimLeftWalt,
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
	public bool isAiming; 
	public CameraFollowExample cam;
	AnimState currAnimt;
	public MouseLook controller;
	Quaternion TargetRotatin;
	public float runSpeed = 5;
	public float walkSpeed=5;
	public bool stopMovement = true;
	
	public Camera camMain;
	public GameObject MuzzleFlash;
	private Vector3 MuzzleScale;
	public LayerMask layerMask;


	/// <summary>
	/// These events are static, so all instances share their subscribers, and handlers stay
	/// attached until they unsubscribe.
	/// </summary>
	public static event Action onJoyStickMoved;
	public static event Action onAimPressed;

	// Use this for initialization
	void Start () {
		_mainCameraTransform = Camera.main.GetComponent<Transform>();
		_transformCache = GetComponent<Transform>();
		_playerTransform = transform;
		MovementJoystick.ControllerMovedEvent += OnJoyStickMoved;
		MovementJoystick.FingerLiftedEvent += OnJoyStickFingerLift;
		MovementJoystick.FingerTouchedEvent += OnJoyStickFingerDown;
		TargetRotatin = transform.rotation;
		if (MuzzleFlash != null) {
			MuzzleScale = MuzzleFlash.transform.localScale;		
		}
	}
	
	
	void OnJoyStickMoved(Vector3 movement, CNAbstractController arg2){
		if (!isAiming) {
			TargetRotatin = Quaternion.LookRotation(new Vector3(movement.x, 0, movement.y) - new Vector3(0,0,0));
			TargetRotatin.eulerAngles = TargetRotatin.eulerAngles + new Vector3(0,cameraPivot.eulerAngles.y,0);
		}

		// Raised only when the tutorial flag reads false and at least one handler has subscribed.
		if (!PreferenceManager.getGameTutorialShowin() && onJoyStickMoved != null) {
			onJoyStickMoved();
		}

	}


	void OnJoyStickFingerLift(CNAbstractController arg2){
		stopMovement = true;
		if (!isAiming) {
			setPlayAnimState(AnimState.Idle);
		} else
			setPlayAnimState (AnimState.Aim);

	
	}
	

	void OnJoyStickFingerDown(CNAbstractController arg2){
		stopMovement = false;
		if (!isAiming) {
			setPlayAnimState(AnimState.Run);
		} else
			setPlayAnimState (AnimState.Walk);

	}
	
	// Update is called once per frame
	void Update () {

		if(!stopMovement){
			
			if (!isAiming) {
				transform.Translate (transform.forward* Time.deltaTime*runSpeed, Space.World);
				// The body turns toward TargetRotatin only while the finger is down in free mode,
				// blending a fixed 5% per frame.
				transform.rotation = Quaternion.Slerp(transform.rotation, TargetRotatin, 0.05f);

			} else if (Mathf.Abs (MovementJoystick.GetAxis ("Horizontal"))+Mathf.Abs (MovementJoystick.GetAxis ("Vertical")) > 0) {

				// The larger axis wins. If |H| > |V| the player strafes along right with a
				// side-walk state; otherwise forward or back with Walk, and equal values go
				// forward. For example, H -0.7 and V 0.2 strafes left.
				if(Mathf.Abs (MovementJoystick.GetAxis ("Horizontal")) > Mathf.Abs (MovementJoystick.GetAxis ("Vertical"))){

					if(MovementJoystick.GetAxis ("Horizontal") >0){
						setPlayAnimState(AnimState.AimRightWalk);
						transform.Translate (transform.right * walkSpeed* Time.deltaTime, Space.World);
					}
					else{
						setPlayAnimState(AnimState.AimLeftWalt);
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
			// Copies pitch and roll as well as yaw, so while aiming the body tilts with the camera
			// pivot.
			transform.localEulerAngles = new Vector3 (cameraPivot.eulerAngles.x, cameraPivot.eulerAngles.y, cameraPivot.eulerAngles.z);
		} 	
	}
	
	public void Aim(){
		if (!isAiming) {
			isAiming = true;
			transform.localEulerAngles = new Vector3 (cameraPivot.eulerAngles.x, cameraPivot.eulerAngles.y, cameraPivot.eulerAngles.z);

			if(currAnimt == AnimState.Run  ){
					setPlayAnimState(AnimState.Walk);
			}
			else if( currAnimt == AnimState.Idle ){
				setPlayAnimState(AnimState.Aim);
			}
		} else {
			if ( currAnimt == AnimState.Aim ) {
				setPlayAnimState(AnimState.Idle);
				isAiming = false;
			}
			else if ( currAnimt == AnimState.Walk || currAnimt == AnimState.AimLeftWalt || currAnimt == AnimState.AimRightWalk) {
				setPlayAnimState(AnimState.Run);
				StartCoroutine(enableAiming(false));
			}
		}

		// Raised after every press, whether or not the mode changed.
		if (onAimPressed != null) {
			onAimPressed();		
		}
	}
	
	IEnumerator enableAiming(bool state){
		
		yield return new WaitForSeconds (0.5f);
		isAiming = state;
	}



	void setPlayAnimState(AnimState state){
		currAnimt = state;
		// The State integer is the enum's position, so the order of AnimState must match the
		// Animator's transitions.
		playerAnimator.SetInteger ("State", (int)state);
	}
	
	public void Fire(){

		if (isAiming) {

			playerAnimator.SetTrigger("Fire");	
			animateMuzzle();
			
			controller.playSound();
			Debug.DrawRay(cameraPivot.position, cameraPivot.forward*500,Color.red,10);
			
			RaycastHit hit;
			
			// Casts up to 5000 units, against layerMask only. A collider whose name contains
			// "Head" counts as a headshot; otherwise the hit transform's tag must be "enemy".
			if (Physics.Raycast (cameraPivot.position, cameraPivot.forward, out hit, 5000,layerMask)) 
			{

				Debug.Log("Cooldier Object"+hit.collider.gameObject.name);

				if(hit.collider.gameObject.name.Contains("Head")){				

					controller.OnTap(hit.transform.gameObject,true,hit);
				}
				else if(hit.transform.tag.Equals("enemy")){
					controller.OnTap(hit.transform.gameObject,false,hit);
				}
			}
		}

	}

	private void animateMuzzle(){
		MuzzleFlash.SetActive (true);
		MuzzleFlash.transform.localScale = MuzzleScale;
		// Each shot restores the scale saved in Start, shrinks the flash to zero over 0.05
		// seconds, and hides it when the tween completes.
		LeanTween.scale(MuzzleFlash, Vector3.zero, 0.05f).setOnComplete(onMuzzleComplete);
	}

	private void onMuzzleComplete(){
		MuzzleFlash.SetActive (false);

	}


	public void DeFire(){
		
		controller.onUp ();
	}
	
}
