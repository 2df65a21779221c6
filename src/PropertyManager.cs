/* Property Manager
 * Global Place to store varibles, for the app. 
 */

using UnityEngine;

public class PropertyManager : MonoBehaviour {

	// app information 
    public string MoreGamesURL;
	public string AppVersion; 
	public string AppDate; 
	public bool IsDebug; 

// mark the instance 
public static PropertyManager Instance;

	/// <summary>
	/// Instance is set here, so read it only after Awake; with several copies the last one wins.
	/// </summary>
	void Awake () {
	Instance = this;
	}
}
