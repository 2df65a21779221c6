/*
 * Shows a help overlay with three labels and fades it with a tween. HideScreen plays the tween
 * backward with a finish handler that clears the labels and deactivates the overlay. That handler
 * then removes itself so a later forward play won't hide the screen.
 */
using UnityEngine;

public class HelpScreenManager : MonoBehaviour {

	public static HelpScreenManager Instance;
	public GameObject HelpScreen;
	public UITweener HelpScreenTween;
	public UILabel TitleLabel;
	public UILabel MainLabel;
	public UILabel ResumeLabel;

	EventDelegate RemoveOnFinish;

	void Awake(){
		Instance = this;
		// Built once so the same delegate can be both added and removed later.
		RemoveOnFinish = new EventDelegate(delegate {
			SetScreenState(false);
		});
	}

	public void ShowScreen(string Title = "Whoops! The help text for this screen wasn't set!", string MainText = "Help", string ResumeText = "Tap to resume"){

		TitleLabel.text = Title;
		MainLabel.text = MainText;
		ResumeLabel.text = ResumeText;

		SetScreenState(true);
		HelpScreenTween.PlayForward();

	}

	public void HideScreen(){
		HelpScreenTween.SetOnFinished(RemoveOnFinish);
		HelpScreenTween.PlayReverse();
	}

	public void SetScreenState(bool IsActive){
		if(!IsActive){
			TitleLabel.text = string.Empty;
			MainLabel.text = string.Empty;
			ResumeLabel.text = string.Empty;

		}

		HelpScreen.SetActive(IsActive);

		if(HelpScreenTween.onFinished.Count > 0)
			HelpScreenTween.RemoveOnFinished(RemoveOnFinish);


	}
}
