using UnityEngine;

/// <summary>
/// Toggles "Sound" or "Music", depending on the music field. 0 means on, and a missing key reads as
/// 0, so both start on. SoundBackground's music plays only while both are on.
/// </summary>
public class SoundController1 : MonoBehaviour
{
    public bool music;
    public Sprite on;
    public Sprite off;
    void Start()
    {
        if (!music)
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GetComponent<SpriteRenderer>().sprite = on;
                // Only the sound toggle mutes the whole listener. The music toggle stores its flag,
                // which SoundBackground reads, and swaps the sprite.
                AudioListener.volume = 1;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = off;
                AudioListener.volume = 0;
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                GetComponent<SpriteRenderer>().sprite = on;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = off;
            }
        }
    }
    void Update()
    {

    }
    void OnMouseUpAsButton()
    {
        if (!music)
        {
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                GetComponent<SpriteRenderer>().sprite = on;
                PlayerPrefs.SetInt("Sound", 0);
                // Sets the listener volume with the saved flag so the change is heard at once.
                AudioListener.volume = 1;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = off;
                PlayerPrefs.SetInt("Sound", 1);
                AudioListener.volume = 0;
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Music") == 1)
            {
                GetComponent<SpriteRenderer>().sprite = on;
                PlayerPrefs.SetInt("Music", 0);
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = off;
                PlayerPrefs.SetInt("Music", 1);
            }
        }
    }
}
