/*
 * Removes its object outside debug mode; otherwise its label shows the app version and date.
 */
using UnityEngine;

public class DebugHandler : MonoBehaviour {

	void Start(){
		if(!PropertyManager.Instance.IsDebug){
			Object.Destroy(this.gameObject);
			return;
		}

		GetComponent<UILabel>().text = "Debug mode [v " + PropertyManager.Instance.AppVersion + "]\n" + PropertyManager.Instance.AppDate;
	}
}
