/*
 * Drains a single fuel tank by the vehicle's horizontal speed each frame. When it runs dry, time
 * is paused, the out-of-fuel prefab is shown and the tank refills.
 */
using UnityEngine;

public class FuelManager : MonoBehaviour {

	public static FuelManager Instance;
	public float MaxFuel = 100.0f;
	float FuelDrainSpeed = 0.017f;
	bool FocusState = true;

	public float RemainingFuel { get; private set; }
	void Awake(){
		if(!Instance)
			Instance = this;
		else{
			Destroy(this.gameObject);
			return;
		}

		ResetFuel();
	}

	void OnApplicationFocus(bool HasFocus){
		FocusState = HasFocus;
	}

	void Update(){
		Rigidbody Vehicle = GameManager.Instance.ActiveVehicleRigidbody;
		if(Vehicle == null)
			return;

		// Only forward and sideways velocity count, so climbing or falling burns nothing.
		Vector3 LocalVelocity = new Vector2(Vector3.Dot(Vehicle.velocity, Vehicle.transform.forward), Vector3.Dot(Vehicle.velocity, Vehicle.transform.right));

		float KPH = LocalVelocity.magnitude * 3.6f;

		// Passes km/h times seconds: 100 km/h for one second drains 1.7, emptying a full 100 tank
		// in about 59 seconds.
		DrainFuel(KPH * Time.deltaTime);

	}

	public void DrainFuel(float Distance){
		if(RemainingFuel <= 0.0f) return;

		RemainingFuel -= Distance * FuelDrainSpeed;

		if(RemainingFuel <= 0.0f){
			Time.timeScale = 0;
			GameManager.Instance.displayPrefab(GameManager.Instance.OutOfFuel_Prefab);
			ResetFuel();
		}
	}

	public void SetMinFuel(){
		if(RemainingFuel < MaxFuel / 3.0f)
			RemainingFuel = MaxFuel / 3.0f;
	}

	public void ResetFuel(){
		RemainingFuel = MaxFuel;
	}

}
