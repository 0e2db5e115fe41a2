/*
 * Fills the meter while kiss is set and drains it four times slower otherwise; once full sets
 * complete, draining stops.
 */
using UnityEngine;

public class Friendly : MonoBehaviour {

	public UnityEngine.UI.Image render;
	public float time;

	void Start () 
	{
	
	}

	void Update () 
	{
		if (GameController.kiss) 
		{
			render.fillAmount += Time.deltaTime/time;
			if(render.fillAmount == 1)
			{
				GameController.complete = true;
			}
		}
		if (!GameController.kiss)
		{
			if(GameController.complete)
			{
				return;
			}
			render.fillAmount -= Time.deltaTime/(time*4);
		}
	}
}
