using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Demo : MonoBehaviour
{
    AsyncOperation  abc;
    // Use this for initialization

    void Start ()
    {
        StartCoroutine("demo1");
        // Loads the Man level that Next saved in Scene in the background but holds activation;
        // progress stops at 0.9 until demo1 releases it after 3 s.
        abc = Application.LoadLevelAsync("Man" + PlayerPrefs.GetInt("Scene", 1));
        abc.allowSceneActivation = false;
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        print(abc.progress);
    }

    IEnumerator demo1()
    {
        yield return new WaitForSeconds(3);
        abc.allowSceneActivation = true;
    }
}
