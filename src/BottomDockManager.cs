/*
 * Switches the bottom dock between five screens, keeping one dock visible at a time. When a dock
 * is already showing, ShowDock first plays that dock's tween in reverse. When the tween finishes,
 * SetDockState deactivates it, clears the current dock and calls ShowDock again, which then
 * activates the new dock directly. The vehicle and upgrade lists are shown only alongside their
 * matching docks.
 */
using UnityEngine;

public class BottomDockManager : MonoBehaviour {

	public static BottomDockManager Instance;
	public GameObject BottomDock_Root;
	public GameObject BottomDock_Menu;
	public GameObject BottomDock_VehiclePurchase;
	public GameObject BottomDock_VehicleUpgrades;
	public GameObject BottomDock_Options;

	public UITweener BottomDock_Root_Tween;
	public UITweener BottomDock_Menu_Tween;
	public UITweener BottomDock_VehiclePurchase_Tween;
	public UITweener BottomDock_VehicleUpgrades_Tween;
	public UITweener BottomDock_Options_Tween;

	public GameObject UpgradeList;
	public GameObject VehicleList;

	EventDelegate RemoveOnFinish;
	GameObject CurrentDock;
	UITweener CurrentDockTween;

	void Awake(){
		Instance = this;
	}

	void Start(){
		UpgradeList.SetActive(false);
		VehicleList.SetActive(false);
	}

	public void ShowDock(string ScreenName){
		GameObject LastDock = CurrentDock;
		UITweener LastDockTween = CurrentDockTween;

		switch(ScreenName){
		case "RootMenu":
			CurrentDock = BottomDock_Root;
			CurrentDockTween = BottomDock_Root_Tween;
			break;
		case "MainMenu":
			CurrentDock = BottomDock_Menu;
			CurrentDockTween = BottomDock_Menu_Tween;
			break;
		case "VehiclePurchase":
			CurrentDock = BottomDock_VehiclePurchase;
			CurrentDockTween = BottomDock_VehiclePurchase_Tween;
			break;
		case "VehicleUpgrades":
			CurrentDock = BottomDock_VehicleUpgrades;
			CurrentDockTween = BottomDock_VehicleUpgrades_Tween;
			break;
		case "Options":
			CurrentDock = BottomDock_Options;
			CurrentDockTween = BottomDock_Options_Tween;
			break;
		}

		// An unknown screen name leaves CurrentDock unchanged, so it also returns here.
		if(CurrentDock == LastDock) return;

		if(LastDock != null){
			// Point back at the dock being left so HideDock reverses that one; the requested
			// screen name rides along and is reopened once the tween finishes.
			CurrentDock = LastDock;
			CurrentDockTween = LastDockTween;
			HideDock(ScreenName);
		}else{
			if(CurrentDock == null) return;
			SetDockState(true, ScreenName);
		}

	}

	/// <summary>
	/// With no screen name the dock is just hidden and nothing is opened after it.
	/// </summary>
	public void HideDock(string ScreenName = null){
		RemoveOnFinish = new EventDelegate(delegate{
			SetDockState(false, ScreenName);
		});
		CurrentDockTween.SetOnFinished(RemoveOnFinish);
		CurrentDockTween.PlayReverse();
	}

	public void SetDockState(bool IsActive, string ScreenName = null){
		CurrentDock.SetActive(IsActive);
		VehicleList.SetActive(false);
		UpgradeList.SetActive(false);

		if(ScreenName == "VehiclePurchase")
			VehicleList.SetActive(IsActive);

		if(ScreenName == "VehicleUpgrades")
			UpgradeList.SetActive(IsActive);

		// Drop the finish handler so it won't fire again the next time this tween plays.
		if(CurrentDockTween.onFinished.Count > 0)
			CurrentDockTween.RemoveOnFinished(RemoveOnFinish);

		if(!IsActive){
			CurrentDock = null;
			CurrentDockTween = null;

			if(ScreenName != null)
				ShowDock(ScreenName);
		}
	}
}
