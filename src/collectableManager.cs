using UnityEngine;

public class collectableManager : MonoBehaviour {

	public static collectableManager Instance;

	[HideInInspector]
	public GameObject playerVehicle;
	// Lets the arrow also point at the return-only waypoints.
	public bool ArrowReturnMode;

	void Awake(){
		Instance = this;
	}

	void Start(){
		// The active vehicle only exists once GameManager has instantiated it.
		playerVehicle = GameManager.Instance.ActiveVehicleRigidbody.gameObject;
	}
}
