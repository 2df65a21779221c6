/*
 * A click either hides the help screen or opens it with the title, body and resume text set in the
 * inspector.
 */
using UnityEngine;

public class HelpButtonHandler : MonoBehaviour {

	public bool DoClose;
	public string HelpTitle;

	[Multiline]
	public string HelpBody;
	public string HelpResume;
	
	void OnClick(){
		if(DoClose)
			HelpScreenManager.Instance.HideScreen();
		else
			HelpScreenManager.Instance.ShowScreen(HelpTitle, HelpBody, HelpResume);
	}
}
