using System.Collections;
using UnityEngine;

/// <summary>
/// On LoadAdsApp: Connected turns true once a request to url answers.
/// </summary>
public class TestConnect : MonoBehaviour
{
	public string url;
	public bool Connected;

	void Start()
	{
		StartCoroutine(Check());
	}

	IEnumerator Check()
	{
		WWW www = new WWW(url);
		yield return www;
		Connected = string.IsNullOrEmpty(www.error);
	}

	public bool InternetConnect()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
