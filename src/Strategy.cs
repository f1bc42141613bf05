/*
 * Runs the purchase page. Each grant method sets a Character_N flag and an SM_Chr_Attach_N flag in
 * PlayerPrefs, shows PanelReward, passes the key and a message to rewardManager, and closes
 * PayPage. Update reads those flags every frame and hides the matching button once its flag is 1,
 * so a grant hides its button by the next frame. Awake stores the instance in the static
 * _Inatance, so the last one to wake is the one reachable.
 */
using UnityEngine;
using UnityEngine.UI;
using Android_AD;

public class Strategy : MonoBehaviour
{
    //单例
    public static Strategy _Inatance;

    //购买页面
    public GameObject PayPage;
    //奖励管理器
    public RewardManager rewardManager;
    //购买奖励页面
    public GameObject PanelReward;

    //按钮
    public GameObject PayPageBtn;
    public GameObject VideoSkinBtn3;
    public GameObject VideoSkinBtn6;
    public GameObject FreeNoCion;

    private void OnEnable()
    {
        
    }

    private void Awake()
    {
        // Assigned in Awake so that other scripts can reach it in their own Start.
        _Inatance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // PlayerPrefs is read for three keys every frame, and a button hidden here is never shown
        // again by this class.
        if (PlayerPrefs.GetInt("Character_2") == 1)
        {
            PayPageBtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Character_3") == 1)
        {
            VideoSkinBtn3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Character_6") == 1)
        {
            VideoSkinBtn6.SetActive(false);
        }
    }

    public void PayShi()
    {

    }

    public void CallPay()
    {
        PlayerPrefs.SetInt("Character_2", 1);
        PlayerPrefs.SetInt("SM_Chr_Attach_2", 1);
        PanelReward.SetActive(true);
        rewardManager.SetPurshase("Character_2", "获得新商品");
        PayPage.SetActive(false);
    }

    /// <summary>
    /// VideoSkin3 and VideoSkin6 only forward to their Call methods, so the grant happens straight
    /// away.
    /// </summary>
    public void VideoSkin3()
    {
        CallVideoSkin3();
    }

    public void CallVideoSkin3()
    {
        PlayerPrefs.SetInt("Character_3", 1);
        PlayerPrefs.SetInt("SM_Chr_Attach_3", 1);
        PanelReward.SetActive(true);
        rewardManager.SetPurshase("Character_3", "获得新商品");
        PayPage.SetActive(false);
    }

    public void VideoSkin6()
    {
        CallVideoSkin6();
    }
    public void CallVideoSkin6()
    {
        PlayerPrefs.SetInt("Character_6", 1);
        PlayerPrefs.SetInt("SM_Chr_Attach_6", 1);
        PanelReward.SetActive(true);
        rewardManager.SetPurshase("Character_6", "获得新商品");
        PayPage.SetActive(false);
    }

    public void FreeCoin()
    {
    }

    /// <summary>
    /// Only hides FreeNoCion; no coins or flags change here.
    /// </summary>
    public void FreeCoinSuccess()
    {
        FreeNoCion.SetActive(false);
    }
    
    public void ButtonShowChapin()
    {
        AndroidTool.single.InsertFunc();
    }
}
