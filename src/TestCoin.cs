using UnityEngine;

public class TestCoin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("AddCoin",1f);
    }

    // Update is called once per frame
    void Update()
    {
        // Each press of X adds 500 coins.
        if (Input.GetKeyDown(KeyCode.X))
        {
            GameManager.Instance.GetCoins(500);
        }
    }

    public void AddCoin()
    {
        // The oness flag limits the 90000 grant to once per saved profile.
        if (PlayerPrefs.GetInt("oness",0) == 0)
        {
            GameManager.Instance.GetCoins(90000);
            PlayerPrefs.SetInt("oness", 1);
        }
    }
}
