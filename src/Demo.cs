using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Demo : MonoBehaviour
{
    AsyncOperation  loading;
    // Use this for initialization

    void Start ()
    {
        StartCoroutine("demo1");
        // Loads the Man level that Next saved in Scene in the background but holds activation;
        // progress stops at 0.9 until demo1 releases it after 3 s.
        loading = Application.LoadLevelAsync("Man" + PlayerPrefs.GetInt("Scene", 1));
        loading.allowSceneActivation = false;
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        print(loading.progress);
    }

    IEnumerator demo1()
    {
        yield return new WaitForSeconds(3);
        loading.allowSceneActivation = true;
    }
}
