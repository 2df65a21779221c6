using UnityEngine;

public class RightDockManager : MonoBehaviour {

	public static RightDockManager Instance;

	// The uid of the vehicle or item the right dock shows; the list entries set it.
	public int CurrentDisplayedUID;

	void Awake(){
		Instance = this;
	}
}
