/*
 * Attached to a radio button, it sends a station choice or a power toggle to the shared
 * Radio_Manager. Its own colour and label show whether audio is on.
 */
using UnityEngine;

public class Radio_Handler : MonoBehaviour 
{
	/// <summary>
	/// The station entries' values match the indices passed to setStation, and power is the only
	/// entry that changes mute state.
	/// </summary>
	public enum selectedButton 
	{
		station_1 = 0,
		station_2 = 1,
		station_3 = 2,
		power = 3
	}
	public selectedButton selectedProperty;
	private UIButton selfUIButton;
	private UILabel childUILabel;
	// Use this for initialization
	void Start () 
	{
		selfUIButton = gameObject.GetComponent<UIButton>();
		childUILabel = gameObject.GetComponentInChildren<UILabel>();
		updateRadioState();
	}

	void OnClick()
	{
		switch (selectedProperty)
		{
			case selectedButton.station_1: Radio_Manager.Instance.setStation(0); break;
			case selectedButton.station_2: Radio_Manager.Instance.setStation(1); break;
			case selectedButton.station_3: Radio_Manager.Instance.setStation(2); break;
			// Only the power button refreshes its look after a click, because station buttons
			// never show on/off state.
			case selectedButton.power: 
				Radio_Manager.Instance.ToggleAudio();
				updateRadioState();
				break;
			default: Radio_Manager.Instance.setStation(0); break;
		}
	}
	
	private void updateRadioState ()
	{
		// Needs both the button and a child label. Without either, the look stays unchanged.
		if(selfUIButton&&childUILabel) 
		{ 
			// Unmuted shows green "On", and muted shows red "Off".
			if ( Radio_Manager.Instance.isMuted == false )
			{
				selfUIButton.defaultColor = Color.green;
				childUILabel.color = Color.green;
				childUILabel.text = "On";
			}
			else
			{
				selfUIButton.defaultColor = Color.red;
				childUILabel.color = Color.red;
				childUILabel.text = "Off";
			}
		}
		
	}
}
