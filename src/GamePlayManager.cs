/*
 * Tracks one match. The enemy count comes from PlayerPrefs, addKilled and EnemiesDeath lower it,
 * and each of them then calls GameIsFinish, which ends the match once the count reaches zero.
 * Ending the match hides input, shows the finish panel and pays coins and score for the kills. The
 * remaining methods are button handlers for pausing, resuming and ad-based healing.
 */
using UnityEngine;
using UnityEngine.UI;
using Android_AD;

public class GamePlayManager : MonoBehaviour
{
    public GameObject input;
    int numberOfEnemies;
    int numberOfEnemiesMax;
    public bool isFineshed;
    public GameObject finishPanel;
    public int Killed;
    public Text enemiesAlive;
    public Text enemiesMax;
    public Text Killed1;
    public Text KilledText;
    public Text playerKilled;
    public int coins;
    public int score;
    public Text coinstext;
    public Text scoretext;
    
    // Start is called before the first frame update
    void Start()
    {
        // Both counters start from the value GameManager stored before it loaded the scene.
        numberOfEnemies = PlayerPrefs.GetInt("numberOfEnemies");
        numberOfEnemiesMax = PlayerPrefs.GetInt("numberOfEnemies");
        enemiesAlive.text =numberOfEnemies.ToString() ;
        enemiesMax.text = numberOfEnemiesMax.ToString() ;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void addKilled()
    {
        // A kill by the player also lowers the alive count, while EnemiesDeath lowers it without
        // counting a kill.
        Killed = Killed + 1;
        numberOfEnemies = numberOfEnemies - 1;
        KilledText.text = Killed.ToString();
        Killed1.text = Killed.ToString();
        playerKilled.text = Killed.ToString();
        enemiesAlive.text =numberOfEnemies.ToString() ;
        GameIsFinish();

    }
    public void EnemiesDeath()
    {
        numberOfEnemies = numberOfEnemies - 1;
        enemiesAlive.text =numberOfEnemies.ToString() ;
        GameIsFinish();

    }

    public void GameIsFinish()
    {
        Debug.Log("GameIsFinish");
        if(numberOfEnemies <= 0 || isFineshed)
        {
            input.SetActive(false);
            finishPanel.SetActive(true);
            Debug.Log("GameOver");
            // Pays only the first time; a later death finds isFineshed set.
            if(!isFineshed) GetCoins();
            isFineshed = true;
            print("死亡");
        }
    }


    public void GetCoins()
	{
		int savedScore = PlayerPrefs.GetInt("score");
		int savedCoins = PlayerPrefs.GetInt("coins");
	// Each kill pays 10 coins and 100 score, and the labels show only this match's earnings. With
	// 4 kills and 9999 saved coins, the label reads 40 and 10039 is stored.
	coins	= Killed * 10;
	score	= Killed * 100;

		coinstext.text = coins.ToString();
        scoretext.text = score.ToString();
	coins += savedCoins;
	score += savedScore;
		PlayerPrefs.SetInt("coins",coins);
		PlayerPrefs.SetInt("score",score);
    }


    public void PauseGame()
	{
        Debug.Log("Pause");
        // Time is slowed to 0.01 rather than stopped; Next and LoadScene.LoadButton set it back to
        // 1.
        Time.timeScale = 0.01f;
    }

    public void Next() {
        Time.timeScale = 1;
    }
    public void AddHealth()
	{
        // AddHealthSuccess is passed as the callback for the AddHP ad event, and it sets the
        // object named Player to 500 health.
        AndroidTool.single.CallAdEvent(AndroidToolEnum.AddHP, AddHealthSuccess);
    
    }

    public void AddHealthSuccess()
    {
        GameObject player = GameObject.Find("Player");
        if(player != null)
            {
            player.GetComponent<CoverShooter.CharacterHealth>().Health = 500;
        }
    }

    public void ButtonShowChapin() {
        AndroidTool.single.InsertFunc();
    }
}
