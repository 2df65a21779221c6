/*
 * Moves the menu camera between eight fixed poses, easing from the pose it had when a destination
 * was picked. SetNewDestination stores the current pose as the start and resets progress. Update
 * then advances progress in ever smaller steps and lerps position and rotation. Keypad keys 1 to 8
 * select destinations 0 to 7.
 */
using UnityEngine;

public class CameraMenuMovement : MonoBehaviour {

	public static CameraMenuMovement Instance;
	ConstantForce SelfForce;
	public Transform VehicleSelectTargetPos, MenuTargetPos, VehicleUpgradeTargetPos, OptionsPos, WheelPos, WindowPos, SirenPos, EnginePos;

	Vector3 FromPos;
	Quaternion FromRot;

	Vector3 TargetPos;
	Quaternion TargetRot;
	float TravelPercent;
	float MinSpeed = 0.001f;
	
	void Awake(){
		Instance = this;
		SelfForce = GetComponent<ConstantForce>();

		FromPos = MenuTargetPos.position;
		FromRot = MenuTargetPos.rotation;

		TargetPos = MenuTargetPos.position;
		TargetRot = MenuTargetPos.rotation;
	}

	void Update(){
		if(Input.GetKeyUp(KeyCode.Keypad1)) SetNewDestination(0);
		if(Input.GetKeyUp(KeyCode.Keypad2)) SetNewDestination(1);
		if(Input.GetKeyUp(KeyCode.Keypad3)) SetNewDestination(2);
		if(Input.GetKeyUp(KeyCode.Keypad4)) SetNewDestination(3);
		if(Input.GetKeyUp(KeyCode.Keypad5)) SetNewDestination(4);
		if(Input.GetKeyUp(KeyCode.Keypad6)) SetNewDestination(5);
		if(Input.GetKeyUp(KeyCode.Keypad7)) SetNewDestination(6);
		if(Input.GetKeyUp(KeyCode.Keypad8)) SetNewDestination(7);
		
		if(TravelPercent < 1.0f){
			// The step shrinks as the camera nears the target: at deltaTime 0.02, progress 0 gains
			// about 0.02 and progress 0.5 about 0.01. MinSpeed keeps the step at least 0.001 times
			// deltaTime so progress still reaches 1.
			float DeltaChange = ((1.0f + MinSpeed) - TravelPercent) * Time.deltaTime;
			// Clamps the last step so progress ends exactly at 1 and this block stops running.
			TravelPercent += (TravelPercent + DeltaChange) >= 1.0f ? (1.0f - TravelPercent) : DeltaChange;
			transform.position = Vector3.Lerp(FromPos, TargetPos, TravelPercent);
			transform.rotation = Quaternion.Lerp(FromRot, TargetRot, TravelPercent);
		}



	}

	public void SetNewDestination(int DestinationID){
		FromPos = transform.position;
		FromRot = transform.rotation;
		TravelPercent = 0.0f;

		// Any other ID keeps the previous target but still restarts the move from the current
		// pose.
		switch(DestinationID){
			case 0:
				TargetPos = MenuTargetPos.position;
				TargetRot = MenuTargetPos.rotation;
				break;

			case 1:
				TargetPos = VehicleSelectTargetPos.position;
				TargetRot = VehicleSelectTargetPos.rotation;
				break;

			case 2:
				TargetPos = VehicleUpgradeTargetPos.position;
				TargetRot = VehicleUpgradeTargetPos.rotation;
				break;
			case 3:
				TargetPos = OptionsPos.position;
				TargetRot = OptionsPos.rotation;
				break;
			case 4:
				TargetPos = WheelPos.position;
				TargetRot = WheelPos.rotation;
				break;
			case 5:
				TargetPos = WindowPos.position;
				TargetRot = WindowPos.rotation;
				break;
			case 6:
				TargetPos = SirenPos.position;
				TargetRot = SirenPos.rotation;
				break;
			case 7:
				TargetPos = EnginePos.position;
				TargetRot = EnginePos.rotation;
				break;
		}
	}
}
