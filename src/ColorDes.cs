/*
 * Static colour helpers: ColorFaceUp raises alpha by 0.5 when below 1 (0.3 becomes 0.8), and the
 * compare methods test RGB distance, ignoring alpha.
 */
using UnityEngine;

public class ColorDes : MonoBehaviour 
{
	public Color a;
	public Color b;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

    public static Color ColorFaceUp(Color input)
    {
        Color back = input;
        if (back.a < 1)
        {
            back.a += 0.5f;
        }
        return back;
    }

    public static bool Compare(Color x, Color y)
    {
        Color tam = x - y;
        // Euclidean RGB distance below 0.1; CompareValue takes the threshold as f.
        if (new Vector3(tam.r, tam.g, tam.b).magnitude < 0.1f)
        {
            return true;
        }
        return false;
    }
    public static bool CompareValue(Color x, Color y ,float f)
    {
       Color tam = x - y;
        if (new Vector3(tam.r, tam.g, tam.b).magnitude < f)
        {
            return true;
        }
        return false;
    }
}
