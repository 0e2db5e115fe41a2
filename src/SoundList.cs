/*
 * PlayRandom plays one random clip from clips on this object's AudioSource, only while "Sound" is
 * 0.
 */
using UnityEngine;

public class SoundList : MonoBehaviour {
    public AudioClip[] clips;
    private AudioSource source;
    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    void Update()
    {
    }

    public void PlayRandom()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            // Integer Range excludes 3, so rate is 0, 1 or 2: one chance in three.
            int rate = Random.Range(0, 3);
            if (rate == 1)
            {
                source.clip = clips[Random.Range(0, clips.Length)];
                source.loop = false;
                source.volume = 1;
                source.Play();
            }
        }
    }
}
