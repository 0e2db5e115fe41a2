using UnityEngine;

public class CoinCreate : MonoBehaviour
{

    public GameObject[] listCoin;
    private GameObject obCheck; 
	// Use this for initialization
	void Start ()
    {
        // Keeps exactly one coin; when it deactivates it is destroyed and a random new one spawns.
        obCheck = (GameObject)Instantiate(listCoin[Random.Range(0, listCoin.Length)]);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(!obCheck.activeSelf)
        {
            Destroy(obCheck);
            obCheck = (GameObject)Instantiate(listCoin[Random.Range(0, listCoin.Length)]);
        }
	}
}
