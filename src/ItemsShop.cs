/*
 * Runs the character shop. Each Items entry keeps its owned flag in PlayerPrefs under its name and
 * its selection flag under its name plus "selected", and each ButtonManager is bound to an entry
 * by index. A button press calls SelectItem, which shows that character along with either the
 * select button or the purchase button. BuyItem then pays with coins through GameManager or calls
 * into the Android activity. UnlockSkinSuccess and Video mark the item owned, show the reward
 * panel and hide price labels through RefreshPrice.
 */
using UnityEngine;
using UnityEngine.UI;
using Android_AD;

/// <summary>
/// Inspector data for one shop entry; shipped mirrors the stored owned flag, where 1 means owned.
/// </summary>
[System.Serializable]
public class Items
{
    public string name;
    public int price;
    public int shipped;
    public int selected;
    public GameObject character;


}



public class ItemsShop : MonoBehaviour
{
    public  Image selected;
    public RewardManager rewardManager;
    public GameObject PanelReward;
    public GameObject PanelGetCoin;
    private GameManager gameManager;

    public static ItemsShop Instance { get; set; }
    public Items[] items;
    public int itemSelected;
    public ButtonManager[] buttonManager;
    public GameObject purshaseButton;
    public GameObject selelectButton;
    public Material[] colorMat;
    public MeshRenderer toukui;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
        //如果是第一次 游戏数据初始化
        purshaseButton.SetActive(false);
        selelectButton.SetActive(false);
        // A stored 0 under the first item's name counts as a first run, so every item's inspector
        // flags are written out.
        if (PlayerPrefs.GetInt(items[0].name) == 0)	{
            for (int i = 0; i < items.Length; i++) {
                PlayerPrefs.SetInt(items[i].name, items[i].shipped);
                PlayerPrefs.SetInt(items[i].name + "selected", items[i].selected);

            }
           }
else
{
            for (int i = 0; i < items.Length; i++)
            {
                items[i].shipped = PlayerPrefs.GetInt(items[i].name);
            }
        }
        ShowItemSelected();
        RefreshPrice();
    }

    

    public void ShowItemSelected() {

        for (int i = 0; i < items.Length; i++)
        {
            // Each button gets i as its position, so buttonManager must be at least as long as
            // items.
            buttonManager[i].Initialsebutton(items[i].price,items[i].name,i);
            if(PlayerPrefs.GetInt(items[i].name + "selected") == 1) {
                Debug.Log(items[i].name + "selected" );
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void Initialze()
    {
        foreach (Items item in items)
        {

        }


    }

    public void selectitem()
    {


        for (int i = 0; i < items.Length; i++)
        {
            // Every selection flag is cleared before the chosen one is set, so only one item stays
            // selected.
            PlayerPrefs.SetInt(items[i].name + "selected", 0);
        }
        PlayerPrefs.SetInt(items[itemSelected].name + "selected", 1);

        items[itemSelected].shipped = PlayerPrefs.GetInt(items[itemSelected].name + "selected");

    }

    public void BuyItem()
    {
        print("视频解锁---itemSelected" +itemSelected);
        // Indexes 6 and up call the activity's ButtonShowChapin and then buy with coins. For
        // example, a price of 3000 with 9999 coins unlocks the item and leaves 6999, while too few
        // coins opens PanelGetCoin.
        if(itemSelected >= 6) {
            Debug.Log("ButtonShowChapin");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject jo =
                       jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                    jo.Call("ButtonShowChapin");
                }
            }
            if (gameManager.coins >= items[itemSelected].price)
            {
                UnlockSkinSuccess();
                RefreshPrice();
            }
            else {
                PanelGetCoin.SetActive(true);
            }
        }
        else {
            // Lower indexes only call the activity's UnlockSkin method and change no state here.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject jo =
                       jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                    jo.Call("UnlockSkin");
                }
            }
        }
      



    }


    public void UnlockSkinSuccess()
    {
        PlayerPrefs.SetInt(items[itemSelected].name, 1);
        gameManager.Buyitems(items[itemSelected].price);
        PanelReward.SetActive(true);
        // The reward sprite is named by the 1-based index, so index 7 loads chara/8.
        rewardManager.SetPurshase((itemSelected+1).ToString(), "获得新商品");
        SelectItem(itemSelected, selected);
        RefreshPrice();

    }


    public void RefreshPrice()
	{
        for (int i = 0; i < items.Length; i++)
        {
            // Labels of owned items are hidden, and none are shown again here.
            if(PlayerPrefs.GetInt(items[i].name) == 1)
            {
                buttonManager[i].price.gameObject.SetActive(false);
            }
        }
    }
        public void Video()
	{
        // Keys use 1-based numbering. For example, index 2 writes Character_3 and SM_Chr_Attach_3.
        // The owned flag under the item name is written as well.
        PlayerPrefs.SetInt(items[itemSelected].name, 1);
        PlayerPrefs.SetInt("Character_"+(itemSelected + 1), 1);
        PlayerPrefs.SetInt("SM_Chr_Attach_" + (itemSelected + 1), 1);
        PanelReward.SetActive(true);
        // Here the reward sprite is looked up by item name rather than by index.
        rewardManager.SetPurshase(items[itemSelected].name, "获得新商品");
        SelectItem(itemSelected, selected);
        RefreshPrice();
    }

    public void PayHuawei()
    {
        // Only the preview and price labels are refreshed; no owned flag is written.
        SelectItem(itemSelected, selected);
        RefreshPrice();
    }

    public void towBtn()
    {
        purshaseButton.SetActive(false);
        selelectButton.SetActive(false);
    }
    public void delet()
    {
        // Every PlayerPrefs key is wiped, including GameManager's, so both managers reinitialise
        // on their next Start.
        PlayerPrefs.DeleteAll();
    }

    public void SelectItem(int i, Image image)
    {

        // The pressed button's image and index are kept for the later buy and unlock calls.
        selected = image;
        itemSelected = i;
        
        for (int j = 0; j <items.Length; j++)
        {
            items[j].character.SetActive(false);
        }

        items[i].character.SetActive(true);
        // This item's selection flag is set without clearing the others.
        PlayerPrefs.SetInt(items[i].name + "selected", 1);
        if (PlayerPrefs.GetInt(items[i].name) == 1)
        {
            selelectButton.SetActive(true);
            purshaseButton.SetActive(false);
        }
        else
        {
            selelectButton.SetActive(false);
            purshaseButton.SetActive(true);
        }


    }


}
