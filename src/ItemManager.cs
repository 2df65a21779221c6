using UnityEngine;
using System;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour {

	public static ItemManager Instance;

	public class VehicleItems {
		public List<int> Owned = new List<int>();
		public List<int> Equipped = new List<int>();
	}

	// For each vehicle uid, the items owned and those equipped.
	public Dictionary<int, VehicleItems> ItemInfo = new Dictionary<int, VehicleItems>();

	void Awake(){
		Instance = this;
		LoadItems();
	}

	// Saved under "ItemInfo" as "vehicle:owned,owned:equipped,equipped" entries separated by ';'.
	public void LoadItems(){
		ItemInfo.Clear();
		foreach(string Entry in PlayerPrefs.GetString("ItemInfo").Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries)){
			string[] Parts = Entry.Split(':');
			VehicleItems Items = GetItems(int.Parse(Parts[0]));
			Items.Owned.AddRange(ParseUIDs(Parts[1]));
			Items.Equipped.AddRange(ParseUIDs(Parts[2]));
		}
	}

	public void SaveItems(){
		List<string> Entries = new List<string>();
		foreach(KeyValuePair<int, VehicleItems> Vehicle in ItemInfo)
			Entries.Add(Vehicle.Key + ":" + string.Join(",", Vehicle.Value.Owned) + ":" + string.Join(",", Vehicle.Value.Equipped));

		PlayerPrefs.SetString("ItemInfo", string.Join(";", Entries));
		PlayerPrefs.Save();
	}

	public void PurchaseItem(int VehicleUID, int ItemUID){
		VehicleItems Items = GetItems(VehicleUID);
		if(Items.Owned.Contains(ItemUID)){
			Debug.Log("Item " + ItemUID + " is already owned for this vehicle!");
			return;
		}
		Items.Owned.Add(ItemUID);
		SaveItems();
	}

	public void EquipItem(int VehicleUID, int ItemUID){
		VehicleItems Items;
		if(!ItemInfo.TryGetValue(VehicleUID, out Items) || !Items.Owned.Contains(ItemUID)){
			Debug.Log("Item " + ItemUID + " isn't owned for this vehicle!");
			return;
		}
		if(!Items.Equipped.Contains(ItemUID))
			Items.Equipped.Add(ItemUID);
		SaveItems();
	}

	static int[] ParseUIDs(string List){
		return Array.ConvertAll(List.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries), int.Parse);
	}

	VehicleItems GetItems(int VehicleUID){
		if(!ItemInfo.ContainsKey(VehicleUID))
			ItemInfo.Add(VehicleUID, new VehicleItems());
		return ItemInfo[VehicleUID];
	}
}
