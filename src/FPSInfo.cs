/*
 * Every 0.2 seconds shows a frame rate from that frame's deltaTime, blended toward the previously
 * shown value after the first reading.
 */
using UnityEngine;

public class FPSInfo : MonoBehaviour {

	UILabel SelfLabel;
	int LastFramerate;
	/// <summary>
	/// Starting at the interval makes the very first frame show a reading.
	/// </summary>
	float LastFPSUpdate = 0.2f;

	void Awake(){
		SelfLabel = GetComponent<UILabel>();
	}

	void Update () {
		LastFPSUpdate += Time.deltaTime;

		if(LastFPSUpdate < 0.2f)
			return;
		LastFPSUpdate = 0;

		int Framerate = 0;

		if(LastFramerate == 0){
			Framerate = Mathf.RoundToInt(1.0f / Time.deltaTime);
		}else
			Framerate = Mathf.RoundToInt(Mathf.Lerp(LastFramerate, 1.0f / Time.deltaTime, 15 * Time.deltaTime));

		SelfLabel.text = "FPS: " + Framerate;
		LastFramerate = Framerate;

	}
}
