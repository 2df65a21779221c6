using UnityEngine;

public class Radio_Manager : MonoBehaviour 
{
	public static Radio_Manager Instance;
	public AudioClip[] Stations;
	public bool isMuted;
	private AudioSource selfAudioSource;

	void Awake () 
	{
		Instance = this;
		selfAudioSource = GetComponent<AudioSource>();
	}

	public void setStation (int station)
	{
		selfAudioSource.clip = Stations[station];
		selfAudioSource.Play();
	}

	public void ToggleAudio ()
	{
		isMuted = !isMuted;
		selfAudioSource.mute = isMuted;
	}
}
