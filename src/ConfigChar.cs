/*
 * Holds shared int settings, each starting at 0, and the colour mautoc, starting white, in static
 * fields, and keeps its object across scene loads.
 */
using System.Xml.Serialization;
using UnityEngine;

public class ConfigChar : MonoBehaviour
{
    public static int vongtay = 0;
    public static int vongco = 0;
    public static int maumi = 0;
    public static int moi = 0;
    public static int maumat = 0;
    public static int mauma = 0;
    public static int vay = 0;
    public static int gay = 0;
    public static int vuongmien = 0;
    public static int longmay = 0;
    public static int kieutoc = 0;
    public static Color mautoc = Color.white;
    
    // Use this for initialization
    void Start ()
    {

        // Static fields outlive scene loads anyway; this keeps the game object itself.
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
