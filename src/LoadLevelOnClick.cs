using UnityEngine;

/// <summary>
/// Very simple script that will load the specified scene on click.
/// </summary>

[AddComponentMenu("NGUI/Examples/Load Level On Click")]
public class LoadLevelOnClick : MonoBehaviour
{
	public string levelName;

	void OnClick ()
	{
		// An empty or unset name makes the click do nothing.
		if (!string.IsNullOrEmpty(levelName))
		{
			// NOTE: The level must be present in the list of scenes to load when making the game build
			Application.LoadLevel(levelName);
		}
	}
}
