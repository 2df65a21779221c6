using UnityEngine;

public class ScreenManager : MonoBehaviour {

	public static ScreenManager Instance;

	void Awake(){
		Instance = this;
	}

	void Start(){
		// Nothing else opens the first dock.
		SetScreen("RootMenu");
	}

	/// <summary>
	/// Shows the screen's dock and sends the camera to its spot (see CameraMenuMovement.SetNewDestination).
	/// </summary>
	public void SetScreen(string ScreenName){
		BottomDockManager.Instance.ShowDock(ScreenName);

		switch(ScreenName){
		case "VehiclePurchase":
			CameraMenuMovement.Instance.SetNewDestination(1);
			break;
		case "VehicleUpgrades":
			CameraMenuMovement.Instance.SetNewDestination(2);
			break;
		case "Options":
			CameraMenuMovement.Instance.SetNewDestination(3);
			break;
		default:
			CameraMenuMovement.Instance.SetNewDestination(0);
			break;
		}
	}
}
