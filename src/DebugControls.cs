/*
 * Moves the fpc transform with on-screen debug buttons and shows its world position. Each button's
 * OnDown handler stores a direction code in keyId, and every button's OnUp clears it. Update
 * therefore keeps translating while a button is held, and only the most recently pressed direction
 * applies. The time button asks dnc to change the time and prints what it returns.
 */
using UnityEngine;

public class DebugControls : MonoBehaviour {
	public Transform fpc;
	public tk2dUIItem btnForward;
	public tk2dUIItem btnBackward;
	public tk2dUIItem btnLeft;
	public tk2dUIItem btnRight;
	public tk2dUIItem btnUp;
	public tk2dUIItem btnDown;
	public tk2dUIItem btnTimeChange;
	public TextMesh txtTime;
	public DayNightCycle dnc;
	public TextMesh txtHeight;
	public TextMesh txtHorizontal;
	public TextMesh txtDepth;
	/// <summary>
	/// Direction code read by Update: 1 forward, 2 back, 3 left, 4 right, 5 up, 6 down; -1 and the
	/// initial 0 mean no movement.
	/// </summary>
	int keyId;
	/// <summary>
	/// Units per second along fpc's own axes, since Translate defaults to local space.
	/// </summary>
	float speed = 4.0f;
	
	/// <summary>
	/// Handlers are attached here and detached in OnDisable, so a disabled component stops reacting
	/// to the buttons.
	/// </summary>
	void OnEnable() {
		btnForward.OnDown += btnForwardDown;
		btnBackward.OnDown += btnBackwardDown;
		btnLeft.OnDown += btnLeftDown;
		btnRight.OnDown += btnRightDown;
		btnUp.OnDown += btnUpDown;
		btnDown.OnDown += btnDownDown;
		btnTimeChange.OnDown += btnTimeChangeDown;

		btnForward.OnUp += OnUp;
		btnBackward.OnUp += OnUp;
		btnLeft.OnUp += OnUp;
		btnRight.OnUp += OnUp;
		btnUp.OnUp += OnUp;
		btnDown.OnUp += OnUp;
		btnTimeChange.OnUp += OnUp;
	}
	
	void OnDisable() {
		btnForward.OnDown -= btnForwardDown;
		btnBackward.OnDown -= btnBackwardDown;
		btnLeft.OnDown -= btnLeftDown;
		btnRight.OnDown -= btnRightDown;
		btnUp.OnDown -= btnUpDown;
		btnDown.OnDown -= btnDownDown;
		btnTimeChange.OnDown -= btnTimeChangeDown;

		btnForward.OnUp -= OnUp;
		btnBackward.OnUp -= OnUp;
		btnLeft.OnUp -= OnUp;
		btnRight.OnUp -= OnUp;
		btnUp.OnUp -= OnUp;
		btnDown.OnUp -= OnUp;
		btnTimeChange.OnUp -= OnUp;
	}
	
	private void btnForwardDown() {
		keyId = 1;
	}
	
	private void btnBackwardDown() {
		keyId = 2;
	}
	
	private void btnLeftDown() {
		keyId = 3; 
	}
	
	private void btnRightDown() {
		keyId = 4;
	}
	private void btnUpDown() {
		keyId = 5; 
	}
	
	private void btnDownDown() {
		keyId = 6; 
	}
	
	private void OnUp() {
		keyId = -1;
	}
	
	void Update () {
		if(keyId == 1)
			fpc.Translate(0,0, speed*Time.deltaTime);
		else if(keyId == 2) 
			fpc.Translate(0,0,-speed*Time.deltaTime); 
		else if(keyId == 3) 
			fpc.Translate(-speed*Time.deltaTime,0,0); 
		else if(keyId == 4) 
			fpc.Translate(speed*Time.deltaTime,0,0); 
		else if(keyId == 5) 
			fpc.Translate(0,(speed)*Time.deltaTime,0); 
		else if(keyId == 6) 
			fpc.Translate(0,(-speed)*Time.deltaTime,0);

		txtHeight.text = "Height : "+System.Math.Round(fpc.position.y,3);
		txtHorizontal.text = "Horizontal : "+System.Math.Round(fpc.position.x,3);
		txtDepth.text = "Depth : "+System.Math.Round(fpc.position.z,3);
	}
	
	void btnTimeChangeDown () {
		txtTime.text = "Time : " + dnc.changeTime();
	}
}
