using UnityEngine;
using System;
using System.Collections.Generic;

public class VehicleManager : MonoBehaviour {

	public static VehicleManager Instance;

	// A negative value means no vehicle is owned.
	public int CurrentVehicle = -1;
	// The uids of the vehicles owned.
	public List<int> VehicleInfo = new List<int>();

	void Awake(){
		Instance = this;
		LoadVehicles();
	}

	public void LoadVehicles(){
		CurrentVehicle = PlayerPrefs.HasKey("CurrentVehicle") ? PlayerPrefs.GetInt("CurrentVehicle") : -1;
		VehicleInfo = new List<int>(Array.ConvertAll(PlayerPrefs.GetString("VehicleInfo").Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries), int.Parse));
	}

	public void SaveVehicles(){
		PlayerPrefs.SetInt("CurrentVehicle", CurrentVehicle);
		PlayerPrefs.SetString("VehicleInfo", string.Join(",", VehicleInfo));
		PlayerPrefs.Save();
	}

	public void PurchaseVehicle(int UID){
		if(VehicleInfo.Contains(UID)){
			Debug.Log("Vehicle " + UID + " is already owned!");
			return;
		}
		VehicleInfo.Add(UID);
		SaveVehicles();
	}

	public void EquipVehicle(int UID){
		if(!VehicleInfo.Contains(UID)){
			Debug.Log("Vehicle " + UID + " isn't owned!");
			return;
		}
		CurrentVehicle = UID;
		SaveVehicles();
	}
}
