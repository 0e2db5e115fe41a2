using UnityEngine;

public class SoundBackground : MonoBehaviour
{
    public AudioSource source;
    private bool checkPlay = false;

	void Awake ()
	{
        // Keeps this player alive across scene loads so the music carries on between screens.
        DontDestroyOnLoad(gameObject);
	}

    void Start()
    {
        if (PlayerPrefs.GetInt("Sound") == 0 && PlayerPrefs.GetInt("Music") == 0)
        {
            if (source != null)
            {
                source.Play();
            }
        }
    }
	
	void Update ()
	{
        // "Sound" and "Music" 0 mean on, and an unset key reads as 0: the music plays while both
        // are on and pauses when either is off. checkPlay makes Play and Pause fire once per
        // change, not every frame.
        if (PlayerPrefs.GetInt("Sound") == 0 && PlayerPrefs.GetInt("Music") == 0)
        {
            if (checkPlay == false)
            {
                if (audio != null)
                {
                    audio.Play();
                }
                checkPlay = true;
            }
        }
        if(PlayerPrefs.GetInt("Sound") == 1 || PlayerPrefs.GetInt("Music") == 1)
        {
            if (checkPlay == true)
            {
                if (audio != null)
                {
                    audio.Pause();
                }
                checkPlay = false;
            }
        }
	}
}
