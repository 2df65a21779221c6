using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;
	public GameObject Vehicle_Prefab;
	public GameObject UIRoot_Prefab;
	public GameObject OutOfFuel_Prefab;

	[HideInInspector]
	public Rigidbody ActiveVehicleRigidbody;

	void Awake(){
		Instance = this;
		// The copies are named after their prefab with "(Clone)", which PurchaseHandler looks for.
		ActiveVehicleRigidbody = Instantiate(Vehicle_Prefab).GetComponent<Rigidbody>();
		Instantiate(UIRoot_Prefab);
	}

	public void displayPrefab(GameObject Prefab){
		Instantiate(Prefab);
	}
}
