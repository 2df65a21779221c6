/*
 * Shows a coloured text message on this object's label for a set number of seconds, then clears
 * it. Other code reaches it through the static Instance, which Awake sets, and calls SetMessage.
 */
using UnityEngine;

public class PlayerMessages : MonoBehaviour {

    UILabel MessageLabel;
    private float TimeUntilHide;
    private bool IsMessageDisplayed;

    public static PlayerMessages Instance;

    void Awake () {
        Instance = this;

        this.MessageLabel = GetComponent<UILabel>();
    }
	
	/// <summary>
	/// A new message replaces the current one and restarts the countdown with the new time.
	/// </summary>
	public void SetMessage(string message, float time, Color color) {

        this.IsMessageDisplayed = true;

        this.MessageLabel.text = message;
        this.MessageLabel.color = color;
        this.TimeUntilHide = time;

    }

	void Update () {

        if (!this.IsMessageDisplayed)
            return;

        // For example, time 3 clears the text after about three seconds of frames. A time of 0 or
        // less clears it on the next Update.
        this.TimeUntilHide -= Time.deltaTime;

        if (this.TimeUntilHide <= 0) {

            this.IsMessageDisplayed = false;
            this.MessageLabel.text = string.Empty;
        }
    }
}
