/*
 * Runs clickable buttons whose behaviour is picked by curentState: a click sends a message named
 * after that state to the same object, and the matching method swaps panels, plays a sound, loads
 * a scene or tweens objects with HOTween. Buttons cooperate through SendMessage, one asking
 * another to start its pulsing hint through IsHelp. Capture keeps a PNG of the camera image in a
 * static buffer that Save later writes to disk, so Capture must have run on some instance before
 * Save. Progress lives in the PlayerPrefs keys Level, Scene and IndexChar, and several handlers
 * play their clip only when Sound reads 0, which is also its value when unset.
 */
using Holoville.HOTween;
using UnityEngine;

public class ButtonController : MonoBehaviour
{
    public enum State
    {
        Next,
        Home,
        NextState,
        BackState,
        MoreGame,
        StartGame,
        EndGame,
        Capture,
        UseNextImage,
        Close,
        Save,
        ShowOb,
        UseOb,
        Back,
        Continue,
        RePlay
    }
    /// <summary>
    /// Each enum name must equal a method name below, because OnMouseUpAsButton dispatches by the
    /// name's string.
    /// </summary>
    public State curentState;
    public int level;
    public GameObject obClose;
    public GameObject obOpen;
    private int checkTurn;
    public GameObject nextButton;
    public AudioSource source;
    public bool help;
    public GameObject effect;
    /// <summary>
    /// Direction of the hint pulse, +1 growing or -1 shrinking; Start sets it to 1.
    /// </summary>
    private int a;
    /// <summary>
    /// Index of the next image UseNextImage shows; it wraps at level.
    /// </summary>
    private int dem;
    /// <summary>
    /// Static, so every instance shares the last capture: Save on one button writes what Capture on
    /// another stored.
    /// </summary>
    static byte[] bytes;
    private Texture2D shot;
    public RenderTexture rt;
    public GameObject nextHelp;
    public bool noScale;
	// Use this for initialization
	void Start ()
    {
        a = 1;
        dem = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (help)
        {
            Vector3 mp = transform.localScale;
            // Pulses x and y between 1.0 and 1.15 at a third of a unit per second; rising from 1.0
            // takes about 0.45 s before a flips to -1.
            if (mp.y >= 1.15f)
            {
                a = -1;
            }
            if (mp.y <= 1.0f)
            {
                a = 1;
            }
            
            mp.y = mp.y + a * Time.deltaTime / 3;
            mp.x =mp.x + a * Time.deltaTime / 3;
            transform.localScale = mp;
        }
	}
    
    void OnMouseEnter()
    {
        if(noScale)
        {
            return;
        }
        // Sets an absolute scale, so hovering a pulsing button jumps it to 1.2 and the pulse then
        // shrinks it from there.
        transform.localScale = new Vector3(1.2f, 1.2f, 1);
    }
    
    void OnMouseExit()
    {
        if(noScale)
        {
            return;
        }
        transform.localScale = new Vector3(1, 1, 1);
    }

    void OnMouseUpAsButton()
    {
        // DontRequireReceiver means a state with no matching method does nothing instead of
        // raising an error.
        gameObject.SendMessage(curentState.ToString(), SendMessageOptions.DontRequireReceiver);
    }

    void Home()
    {
        Application.LoadLevel("Home");
    }

    void Next()
    {
        if (source != null)
        {
            source.Play();
            // Delays the scene change until the click sound has finished; without a source Next1
            // runs at once.
            Invoke("Next1",source.clip.length);
        }
        else
        {
            Next1();
        }
    }
    void Next1()
    {
        if (effect != null)
        {
            Instantiate(effect, transform.position, Quaternion.identity);
        }
        // Level only ever rises, holding the highest level reached, while Scene always records the
        // level to play next; for level 3 both become 4 unless Level is already higher.
        if (PlayerPrefs.GetInt("Level", 1) < level + 1)
        {
            PlayerPrefs.SetInt("Level", level + 1);
        }
        PlayerPrefs.SetInt("Scene", level + 1);
        {
            // With four or more ads shown the next Man scene loads directly; otherwise the Loading
            // scene is loaded first.
            if (MyAdsManager.GetNumAdsShow() >= 4)
            {
                Application.LoadLevel("Man" + PlayerPrefs.GetInt("Scene", 1));
            }
            else
            {
                Application.LoadLevel("Loading");
            }
        }
    }

    void NextState()
    {
        if (PlayerPrefs.GetInt("Sound") == 0 && source != null)
        {
            source.Play();
        }
        obClose.SetActive(false);
        obOpen.SetActive(true);
        nextButton.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Same steps as NextState.
    /// </summary>
    void BackState()
    {
        if (PlayerPrefs.GetInt("Sound") == 0 && source != null)
        {
            source.Play();
        }
        obClose.SetActive(false);
        obOpen.SetActive(true);
        nextButton.SetActive(true);
        gameObject.SetActive(false);
    }

    void MoreGame()
    {
        MyAdsManager.ShowMoreGame();
    }

    void StartGame()
    {
        if (source != null)
        {
            source.Play();
            Invoke("StartGame1", source.clip.length);
        }
        else
        {
            StartGame1();
        }
      
    }

    void StartGame1()
    {
        Application.LoadLevel("ChoseLevel");
        // This write still runs, since LoadLevel does not end the current method.
        PlayerPrefs.SetInt("IndexChar", level);
    }

    void EndGame()
    {
        if(PlayerPrefs.GetInt("Sound")==0)
        {
            source.Play();
        }
        obClose.SetActive(false);
        obOpen.SetActive(true);
        // Hides and disables the button so it can't be pressed again during the two-second tween.
        GetComponent<Renderer>().enabled = false;
        GetComponent<Collider2D>().enabled = false;
        GameObject banh = GameObject.FindGameObjectWithTag("Banh");
        Vector3 end = banh.transform.position;
        // Only x and y are fixed; the object keeps its own z.
        end.x = -0.11f;
        end.y = -0.94f;
        TweenParms tp = new TweenParms().Prop("position", end).Ease(EaseType.EaseInQuint);
        HOTween.To(banh.transform, 2, tp).ApplyCallback(CallbackType.OnComplete, PlayEffect);
    }
    void PlayEffect()
    {
        nextButton.SetActive(true);
        // The Cam object is hidden until now, and the tag lookup finds active objects only.
        foreach (GameObject g in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
        {
            if (g.tag == "Cam")
            {
                g.SetActive(true);
                break;
            }
        }
    }
    
    void ShowEffect()
    {
        if (effect != null)
        {
            Instantiate(effect);
        }
    }

    void UseNextImage()
    {
        help = false;
        ShowEffect();
        // Shows images 0 to level - 1 in turn; with level 3, dem goes 0, 1, 2, 0.
        obOpen.GetComponent<UseImageControl>().Show(dem);
        dem++;
        if (dem >= level)
        {
            dem = 0;
        }
    }

    void Capture()
    {
        //save image
        Camera c = GameObject.Find("Main Camera").GetComponent<Camera>();
        // Renders the main camera once into rt; RenderTexture.active must point at rt before
        // ReadPixels, which copies from the active render target.
        c.targetTexture = rt;
        c.Render();
        RenderTexture.active = rt;
        // The previous capture's texture is no longer shown; free it before making the next.
        Destroy(shot);
        Texture2D t = new Texture2D(rt.width, rt.height, TextureFormat.ARGB32, false);
        shot = t;
        t.ReadPixels(new Rect(0, 0, t.width, t.height), 0, 0);
        t.Apply();
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            source.Play();
        }
        Sprite sp = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
        obOpen.SetActive(true);
        obOpen.GetComponent<ImageControl>().Show(sp);
        // The PNG is kept for Save; clearing targetTexture and active afterwards returns the
        // camera to drawing on screen.
        bytes = t.EncodeToPNG();
        c.targetTexture = null;
        RenderTexture.active = null;
    }

    void Save()
    {
        obClose.SetActive(false);
        if (nextHelp != null)
        {
            nextHelp.SetActive(true);
            nextHelp.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
        }
        if (obOpen != null)
        {
            obOpen.SetActive(true);
        }
        // File name uses a 24-hour clock, so saves twelve hours apart on the same date keep apart.
        string filename = "/mnt/sdcard/FASHION DOLL MAKEOVER_" + System.DateTime.Now.ToString("HHmmssMMddyyyy");
        // Writes whatever Capture last stored in the shared bytes buffer.
        System.IO.File.WriteAllBytes(filename+".png", bytes);
    }

    /// <summary>
    /// Same panel steps as Save, without writing a file.
    /// </summary>
    void Close()
    {
        obClose.SetActive(false);
        if (obOpen != null)
        {
            obOpen.SetActive(true);
        }
        if(nextHelp !=  null)
        {
            nextHelp.SetActive(true);
            nextHelp.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// IsHelp and NotHelp arrive from other buttons through SendMessage to start or stop the pulse.
    /// </summary>
    void IsHelp()
    {
        if (PlayerPrefs.GetInt("Sound") == 0 && source != null)
        {
            source.Play();
        }
       help = true;
    }

    void NotHelp()
    {
        help = false;
    }


    void ShowOb()
    {
        if (obOpen != null)
        {
            obOpen.SetActive(true);
        }
        if (obClose != null)
        {
            obClose.SetActive(false);
        }
        // Hides this button, then asks nextButton to pulse; the call after SetActive(false) still
        // runs.
        gameObject.SetActive(false);
        nextButton.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
    }

    void UseOb()
    {
        if (effect != null)
        {
            Instantiate(effect,transform.position, Quaternion.identity);
        }
        // obOpen must carry a DrawnFinal component.
        obOpen.GetComponent<DrawnFinal>().setObEnd();
        if (obClose != null)
        {
            obClose.SetActive(false);
        }
        nextButton.SetActive(true);
    }

    void Back()
    {
        GetComponent<Collider2D>().enabled = false;
        Vector3 end = obOpen.transform.position;
        // Slides the panel 5 units right, clamped to ±12; from x = 9 it stops at 12. The collider
        // stays off until EndMove turns it back on.
        end.x += 5;
        if (end.x >= 12)
        {
            end.x = 12;
        }
        if (end.x <= -12)
        {
            end.x = -12;
        }
        TweenParms tp = new TweenParms().Prop("position", end).Ease(EaseType.Linear);
        HOTween.To(obOpen.transform, 0.8f, tp).ApplyCallback(CallbackType.OnComplete, EndMove);
    }

    void Continue()
    {
        // No tween runs here, so nothing in this class turns the collider back on.
        GetComponent<Collider2D>().enabled = false;
        obClose.SetActive(false);
        PlayerPrefs.SetInt("IndexChar", level);
    }
    void EndMove()
    {
        // Runs when Back's tween ends: a panel past ±10 in the state's direction hides this
        // button, and one inside (-11, 11) brings obClose back; a move from 0 to 5 re-shows
        // obClose, one from 9 to 12 hides a Back button.
        if (obOpen.transform.position.x < -10 && curentState == State.Continue)
        {
            gameObject.SetActive(false);
        }
        if (obOpen.transform.position.x > 10 && curentState == State.Back)
        {
            gameObject.SetActive(false);
        }
        if (obOpen.transform.position.x < 11 && obOpen.transform.position.x > -11)
        {
            if (curentState == State.Continue || curentState == State.Back)
            {
                obClose.SetActive(true);
            }
        }
        GetComponent<Collider2D>().enabled = true;
    }

    void RePlay()
    {
        // Reloads the scene for this button's own level.
        Application.LoadLevel("Man"+level);
    }
}
