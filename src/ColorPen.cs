using UnityEngine;

public class ColorPen : MonoBehaviour
{
	public Color cl;
	public GameObject table;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnMouseUpAsButton()
    {
        // Sets the brush colour on the table; table needs a DrawnFinal component.
        table.GetComponent<DrawnFinal>().myColor = cl; 
    }
}
