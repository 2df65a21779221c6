/*
 * On a click, maps the Command string set on a button to one action. The actions are screen
 * changes through ScreenManager, purchases and equips for the UID shown in the right dock, opening
 * the more-games URL, or a full save reset.
 */
using UnityEngine;

public class ButtonHandler : MonoBehaviour {

	public string Command;

	void OnClick(){
		switch(Command){
		case "ReturnUpgrades":
			ScreenManager.Instance.SetScreen("VehicleUpgrades");
			break;

		case "GoRootMenu":
			ScreenManager.Instance.SetScreen("RootMenu");
			break;

		case "GoMainMenu":
			ScreenManager.Instance.SetScreen("MainMenu");
			break;

		case "GoVehiclePurchase":
			ScreenManager.Instance.SetScreen("VehiclePurchase");
			break;

		case "GoVehicleUpgrades":
			// A CurrentVehicle below zero means no vehicle is owned; the reset below sets -1 for
			// that case.
			if(VehicleManager.Instance.CurrentVehicle < 0){
				Debug.Log("You need a vehicle first!");
				break;
			}
			ScreenManager.Instance.SetScreen("VehicleUpgrades");
			break;

		case "GoOptions":
			ScreenManager.Instance.SetScreen("Options");
			break;
		case "MoreGames":
			Application.OpenURL(PropertyManager.Instance.MoreGamesURL);
			break;
		case "PurchaseItem":
			ItemManager.Instance.PurchaseItem(VehicleManager.Instance.CurrentVehicle, RightDockManager.Instance.CurrentDisplayedUID);
			break;

		case "EquipItem":
			ItemManager.Instance.EquipItem(VehicleManager.Instance.CurrentVehicle, RightDockManager.Instance.CurrentDisplayedUID);
			break;

		case "PurchaseVehicle":
			VehicleManager.Instance.PurchaseVehicle(RightDockManager.Instance.CurrentDisplayedUID);
			break;

		case "EquipVehicle":
			VehicleManager.Instance.EquipVehicle(RightDockManager.Instance.CurrentDisplayedUID);
			break;

		case "ResetGameData":
			Debug.Log("All save data has been erased!");
			PlayerPrefs.DeleteAll();

			// The in-memory tables are cleared after PlayerPrefs is wiped so the following loads
			// start empty. Saving afterwards writes that state back before returning to the root
			// menu.
			ItemManager.Instance.ItemInfo.Clear();
			VehicleManager.Instance.VehicleInfo.Clear();
			VehicleManager.Instance.CurrentVehicle = -1;
			ItemManager.Instance.LoadItems();
			VehicleManager.Instance.LoadVehicles();

			ItemManager.Instance.SaveItems();
			VehicleManager.Instance.SaveVehicles();
			ScreenManager.Instance.SetScreen("RootMenu");

			break;
		}
	}
}
