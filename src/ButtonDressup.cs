/*
 * Drives buttons that dispatch a click to the method named after curentState. The methods spawn or
 * reveal preItem copies, hide the obHelp marker, and pass the hint on to obNext or preItem with
 * IsHelp messages. Colliders go off after a press; IsHelp turns this one back on, and CreatePre's
 * locked sibling boxes reopen after two seconds.
 */
using UnityEngine;

public class ButtonDressup : MonoBehaviour
{
    public enum State
    {
        Show,
        CreatePre,
        Multi,
        CreateNumPre,
        ChangeImage
    }
    public State curentState = State.CreatePre;
    public GameObject preItem;
    public GameObject obHelp;
    private bool check;
    private int dem;
    public int level;
    public GameObject obNext;
    public bool noScale;
    /// <summary>
    /// Copies CreateNumPre has made; after three, IsHelp no longer re-arms the button.
    /// </summary>
    private int num;
    public GameObject effect;
    public bool think;
    public Sprite[] x2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseEnter()
    {
        if (!noScale)
        {
            transform.localScale = new Vector3(1.2f, 1.2f, 1);
        }

    }

    void OnMouseExit()
    {
        if (!noScale)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }

    void OnMouseUpAsButton()
    {
        SendMessage(curentState.ToString(), SendMessageOptions.DontRequireReceiver);
    }

    void Enable()
    {
        transform.parent.GetComponent<UseSubGameobject>().EnableBoxAll();
    }
    void CreatePre()
    {
        if (obHelp != null)
        {
            obHelp.SetActive(false);
        }
        // Every sibling box is locked while the copy appears and unlocked by Enable two seconds
        // later.
        transform.parent.GetComponent<UseSubGameobject>().DisableBoxAll();
        GameObject g = (GameObject)Instantiate(preItem, transform.position, Quaternion.identity);
        g.GetComponent<UseImageControl>().Show(level);
        Invoke("Enable", 2f);
    }

    void NextHelp()
    {
        if (effect != null)
        {
            Instantiate(effect, transform.position, Quaternion.identity);
        }
        if (obNext != null)
        {
            // An obNext that is already active is asked to pulse instead of being activated.
            if (obNext.activeSelf)
            {
                obNext.SendMessage("IsHelp",SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                obNext.SetActive(true);
            }
        }
    }
    void Show()
    {
        // Without think, a press only plays obNext's sound and changes nothing else.
        if (!think)
        {
            obNext.GetComponent<PlaySoundController>().Play();
            return;
        }
        preItem.SetActive(true);

        if (obHelp != null)
        {
            obHelp.SetActive(false);
        }
        GetComponent<Collider2D>().enabled = false;
    }

    void CreateNumPre()
    {
        obHelp.SetActive(false);
        GetComponent<Collider2D>().enabled = false;
        Vector3 v = preItem.transform.position;
        // Offsets keep copies from stacking: the first at preItem's position, the second 0.2 left,
        // the third 0.1 up.
        if (num == 1)
        {
            v.x -= 0.2f;
        }
        if (num == 2)
        {
            v.y += 0.1f;
        }
        GameObject g = (GameObject)Instantiate(preItem, v , Quaternion.identity);
        g.transform.parent = transform;
        num++;
        if (num == 3)
        {
            Invoke("NextHelp", 3f);
        }
    }
    void Des()
    {
        Destroy(gameObject);
    }

    void Colldown()
    {
        check = false;
    }

    void IsHelp()
    {
        if (num == 3)
        {
            return;
        }
        obHelp.SetActive(true);
        GetComponent<Collider2D>().enabled = true;
    }

    void ChangeImage()
    {
        GetComponent<Collider2D>().enabled = false;
        obHelp.SetActive(false);
        // Alternates between x2[0] and x2[1]; the first press passes the hint on with NextHelp,
        // the second asks preItem to pulse.
        GetComponent<SpriteRenderer>().sprite = x2[dem];
        if (dem == 0)
        {
            NextHelp();
        }
        else
        {
            preItem.SendMessage("IsHelp", SendMessageOptions.DontRequireReceiver);
        }
        dem++;
        if (dem >= 2)
        {
            dem = 0;
        }
    }
}
