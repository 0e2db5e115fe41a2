using System;
using System.Collections;
using System.Xml;
using UnityEngine;

/// <summary>
/// On LoadAdsApp, which lasts across level loads: reads from url an XML document naming the
/// promoted apps, &lt;first id="store id" image="picture address"/&gt; and &lt;end .../&gt;, the
/// picture addresses taken relative to url.
/// </summary>
public class LoadXmlImage : MonoBehaviour
{
	public string url;
	public string GooglePlayId;
	public Sprite mySprite;
	public string GooglePlayIdEnd;
	public Sprite mySpriteEnd;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		StartCoroutine(Load());
	}

	IEnumerator Load()
	{
		WWW www = new WWW(url);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			yield break;
		}
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(www.text);
		XmlElement first = xml.DocumentElement["first"];
		XmlElement end = xml.DocumentElement["end"];
		WWW firstImage = new WWW(Address(first));
		WWW endImage = new WWW(Address(end));
		yield return firstImage;
		yield return endImage;
		GooglePlayId = first.GetAttribute("id");
		mySprite = ToSprite(firstImage);
		GooglePlayIdEnd = end.GetAttribute("id");
		mySpriteEnd = ToSprite(endImage);
	}

	string Address(XmlElement app)
	{
		return new Uri(new Uri(url), app.GetAttribute("image")).AbsoluteUri;
	}

	static Sprite ToSprite(WWW www)
	{
		Texture2D t = www.texture;
		if (t == null)
		{
			return null;
		}
		return Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
	}
}
