/*
 * Shows a sprite held by the LoadXmlImage on the LoadAdsApp object and opens the matching Google
 * Play listing. isFirst picks between the first pair (mySprite, GooglePlayId) and the end pair
 * (mySpriteEnd, GooglePlayIdEnd). Awake hides the object when TestConnect reports no connection or
 * when the chosen sprite or id is missing; otherwise it assigns the sprite to myXmlImage. gotoLink
 * and DestroyXmlImage remove the object.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour
{
    public SpriteRenderer myXmlImage;
    private TestConnect testConnect;
    private LoadXmlImage loadXmlImage;

    public bool isFirst = false;
    void Awake()
    {
        if (isFirst == true)
        {
            // LoadAdsApp is looked up by name, so it must already exist when Awake runs; otherwise
            // the GetComponent call throws on the null result.
            loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
            testConnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
            // Both connection checks run in turn, so the object is hidden if either
            // InternetConnect() or Connected is false.
            if (!testConnect.InternetConnect() || !testConnect.Connected)
            {
                this.gameObject.SetActive(false);
            }
            if (testConnect.Connected)
            {
                if (loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == string.Empty || loadXmlImage.GooglePlayId == null)
                {
                    this.gameObject.SetActive(false);
                }
                else
                {
                    myXmlImage.sprite = loadXmlImage.mySprite;
                }
            }
        }
        else
        {
            loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
            testConnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
            if (!testConnect.InternetConnect() || !testConnect.Connected)
            {
                this.gameObject.SetActive(false);
            }
            if (testConnect.Connected)
            {
                if (loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty || loadXmlImage.GooglePlayIdEnd == null)
                {
                    this.gameObject.SetActive(false);
                }
                else
                {
                    myXmlImage.sprite = loadXmlImage.mySpriteEnd;
                }
            }
        }
    }

    private void gotoLink()
    {
        if (isFirst == true)
        {
            if (loadXmlImage.mySprite != null || loadXmlImage.GooglePlayId != string.Empty || loadXmlImage.GooglePlayId != null)
            {
                // Destroy takes effect at the end of the frame, so the OpenURL call below still
                // runs.
                Destroy(this.gameObject);
                Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayId);
            }
        }
        else
        {
            if (loadXmlImage.mySpriteEnd != null || loadXmlImage.GooglePlayIdEnd != string.Empty || loadXmlImage.GooglePlayIdEnd != null)
            {
                Destroy(this.gameObject);
                Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayIdEnd);
            }
        }
    }
    private void DestroyXmlImage()
    {
        Destroy(this.gameObject);
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
