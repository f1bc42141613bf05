/*
 * Keeps the persistent score and coin totals, with PlayerPrefs as the store and the two Text
 * labels as the display. Start seeds the store on the first run or loads it on later runs.
 * Buyitems and GetCoins change coins, write it back and then refresh the labels from the store.
 * The two map loaders record the enemy count, plus HardMode for the large map, before loading the
 * Demo scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameManager : MonoBehaviour
{

    public int score = 9999;
    public int coins = 9999;
    public GameObject LockMapPanel;
    public Button lockpannel;
    private LoadScene loadScene;
    public Text scoretext;
    public Text coinstext;
    public static GameManager Instance { get; set; }
    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        loadScene = FindObjectOfType<LoadScene>();
      
        // GetInt returns 0 for a missing key, so the first run writes the inspector values, 9999
        // by default, and sets the flag.
        if (PlayerPrefs.GetInt("first") == 0)
        {
            PlayerPrefs.SetInt("score", score);
            PlayerPrefs.SetInt("coins",coins);
            PlayerPrefs.SetInt("first", 1);
        }
        else
        {
            score = PlayerPrefs.GetInt("score");
            coins = PlayerPrefs.GetInt("coins");
        }
        UpdateScoreCoin();
        LockMapPanel.SetActive(false);
        lockpannel.interactable = true;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateScoreCoin()
    {
        // Both values are re-read from PlayerPrefs, so callers must save before calling this.
        score = PlayerPrefs.GetInt("score");
        coins = PlayerPrefs.GetInt("coins");
        scoretext.text = score.ToString();
        coinstext.text = coins.ToString();
    }

    public void Buyitems(int price)
    {
        coins = coins - price;
        PlayerPrefs.SetInt("coins", coins);
        UpdateScoreCoin();
    }
    public void GetCoins(int price)
    {
        coins = coins + price;
        PlayerPrefs.SetInt("coins", coins);
        UpdateScoreCoin();
    }

    public void loadSmalMap(int number)
    {
        PlayerPrefs.SetInt("numberOfEnemies", number);
        loadScene.LoadButton("Demo");
    }
    public void loadGianMap(int number) {
        PlayerPrefs.SetInt("numberOfEnemies", number);
        PlayerPrefs.SetInt("HardMode", 1);
        loadScene.LoadButton("Demo");
    }

}
