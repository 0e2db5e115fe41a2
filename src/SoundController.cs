/*
 * Shows and flips the stored "Sound" flag through a sprite: Start picks the sprite from the saved
 * value, and each click toggles it.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
    public Sprite on;
    public Sprite off;
    void Start()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            GetComponent<SpriteRenderer>().sprite = on;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = off;
        }
    }
    void Update()
    {

    }
    void OnMouseUpAsButton()
    {
        // Any value but 1, including an unset key read as 0, counts as on here, so the click
        // stores 1 (off).
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            GetComponent<SpriteRenderer>().sprite = on;
            PlayerPrefs.SetInt("Sound", 0);
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = off;
            PlayerPrefs.SetInt("Sound", 1);
        }
    }
}
