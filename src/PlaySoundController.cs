using UnityEngine;

public class PlaySoundController : MonoBehaviour
{
	/// <summary>
	/// Plays the object's AudioSource while sound is on ("Sound" 0).
	/// </summary>
	public void Play()
	{
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			GetComponent<AudioSource>().Play();
		}
	}
}
