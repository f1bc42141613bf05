/*
 * Plays the game's scenes headlessly through the host's text commands (frames, click, key, send,
 * touch), then checks UI labels, active objects, saved prefs and printed output. Open starts each
 * test from a loaded scene, with prefs cleared unless told otherwise. Battle builds on Open to
 * enter a small match from the menu. Run captures what the commands write to the console, so tests
 * can assert on the ad and phone requests they print. Prefs and engine state are static and
 * shared, which is why the assembly attribute turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using CoverShooter;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example host's scenes through its commands; the engine's state is static,
// so they run one at a time.
public class GameTests
{
    /// <summary>
    /// Registers the scenes once, before any test loads one by name.
    /// </summary>
    static GameTests() => Scenes.Register();

    // Brings the scene in with its first frame, from cleared prefs unless a later start is meant.
    static void Open(string scene, bool clear = true)
    {
        // Clearing prefs makes the menu's first-run seeding happen, e.g. coins become 9999. Tests
        // pass false to keep prefs they set themselves, which stands for a later launch.
        if (clear) PlayerPrefs.DeleteAll();
        // A previous test can leave the scale at 0.01 (PauseGame, or the map-button test). That
        // would slow every frame-driven timer in the next test.
        Time.timeScale = 1;
        SceneManager.LoadScene(scene);
        // One frame lets the scene's startup code run, so CoinsText already reads 9999 right after
        // Open("Menu").
        Engine.Frame();
    }

    /// <summary>
    /// Starts from fresh prefs on the menu, sends loadSmalMap with the enemy count (5 by default)
    /// and runs one frame so the match objects exist.
    /// </summary>
    static void Battle(int enemies = 5)
    {
        Open("Menu");
        Run("send GameManager loadSmalMap " + enemies, "frames 1");
    }

    // Runs host commands and gives back what they printed.
    static string Run(params string[] lines)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Swaps the console writer so everything Program.Run prints lands in the buffer.
        Console.SetOut(output);
        try
        {
            foreach (string line in lines) Program.Run(line);
        }
        finally
        {
            // Restoring in finally keeps the runner's console working even when a command throws.
            Console.SetOut(console);
        }
        // Holds the output of all lines, in the order they ran.
        return output.ToString();
    }

    static GameObject Obj(string name) => Program.Find(name);
    static T Get<T>(string name) => Obj(name).GetComponent<T>();
    static bool Active(string name) => Obj(name).activeInHierarchy;
    static string Label(string name) => Get<Text>(name).text;
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    /// <summary>
    /// Scans every live object by name, so it is used where an object may be absent. The helpers
    /// above are used for objects the test expects to find.
    /// </summary>
    static bool Exists(string name) => Engine.Objects.Any(g => g.name == name);

    [Fact]
    public void LoadingBarFillsAndMenuLoadsAfterThreeSeconds()
    {
        Open("Loading");
        Run("frames 4");
        // Four frames give half a fill, checked to three decimals. 144 frames in all give a full
        // bar.
        Assert.Equal(0.5f, Get<Image>("LoadingBar").fillAmount, 3);
        Run("frames 140");
        Assert.Equal(1f, Get<Image>("LoadingBar").fillAmount);
        // The menu's GameManager appears only after the bar is full and ten more frames run.
        Assert.False(Exists("GameManager"));
        Run("frames 10");
        Assert.True(Exists("GameManager"));
    }

    [Fact]
    public void MenuSeedsPrefsOnFirstRunAndLoadsThemLater()
    {
        Open("Menu");
        // First run seeds 9999 coins and unlocks character 0.
        Assert.Equal("9999", Label("CoinsText"));
        Assert.Equal(9999, Pref("coins"));
        Assert.Equal(1, Pref("0CharacterUnlock"));
        PlayerPrefs.SetInt("coins", 1234);
        PlayerPrefs.SetInt("score", 55);
        PlayerPrefs.SetInt("HardMode", 1);
        // Reopened without clearing: stored coins and score are shown, but HardMode is reset to 0.
        Open("Menu", false);
        Assert.Equal("1234", Label("CoinsText"));
        Assert.Equal("55", Label("ScoreText"));
        Assert.Equal(0, Pref("HardMode"));
    }

    [Fact]
    public void StarterCoinsComeOnceAfterOneSecondAndKeyXAddsFiveHundred()
    {
        Open("Menu");
        // At 45 frames the bonus has not come. By 55 frames coins are 99999, i.e. 9999 + 90000.
        Run("frames 45");
        Assert.Equal("9999", Label("CoinsText"));
        Run("frames 10");
        Assert.Equal("99999", Label("CoinsText"));
        // A second launch keeps 99999 after the same wait, so the bonus is given once. Key X then
        // adds 500: 99999 + 500 = 100499.
        Open("Menu", false);
        Run("frames 55");
        Assert.Equal("99999", Label("CoinsText"));
        Run("key X");
        Assert.Equal(100499, Pref("coins"));
    }

    [Fact]
    public void MapButtonsSaveTheEnemyCountAndLoadTheMatch()
    {
        Open("Menu");
        Run("click SmallMapButton");
        Assert.Equal(5, Pref("numberOfEnemies"));
        Assert.Equal(0, Pref("HardMode"));
        // The scale is lowered first so the assert below shows the giant-map click puts it back to
        // 1.
        Time.timeScale = 0.01f;
        Run("click GiantMapButton");
        Assert.Equal(10, Pref("numberOfEnemies"));
        Assert.Equal(1, Pref("HardMode"));
        Assert.True(Active("PanelLoading"));
        Assert.Equal(1f, Time.timeScale);
        Run("frames 1");
        // Plane exists only in the match scene, so one frame after the click the match has loaded.
        Assert.True(Exists("Plane"));
    }

    [Fact]
    public void ShopShowsPricesAndHidesOwnedOnes()
    {
        Open("Menu");
        // Slot 0 is owned from first run, so its price is hidden, while slot 3 still shows 2000.
        Assert.Equal("2000", Label("ShopSlot3Price"));
        Assert.False(Active("ShopSlot0Price"));
        Assert.True(Active("ShopSlot3Price"));
        Assert.Equal(1, Pref("Character_1selected"));
        // Pref names are one higher than slot indexes: Character_4 marks slot 3 as owned, hiding
        // its price and setting shipped to 1.
        PlayerPrefs.SetInt("Character_4", 1);
        Open("Menu", false);
        Assert.False(Active("ShopSlot3Price"));
        Assert.Equal(1, Get<ItemsShop>("Shop").items[3].shipped);
    }

    [Fact]
    public void ShopSlotShowsItsCharacterAndTheButtonForOwnedOrNot()
    {
        Open("Menu");
        // A slot shows only its own model. An unowned slot offers Purchase, an owned one Select.
        Run("click ShopSlot3");
        Assert.True(Active("ShopModel3"));
        Assert.False(Active("ShopModel0"));
        Assert.True(Active("PurchaseButton"));
        Assert.False(Active("SelectItemButton"));
        Run("click ShopSlot0");
        Assert.True(Active("SelectItemButton"));
        Assert.False(Active("PurchaseButton"));
    }

    [Fact]
    public void BuyingChargesCoinsOrAsksForMoreOrAsksThePhone()
    {
        Open("Menu");
        // 55 frames let the starter bonus raise coins to 99999 before buying.
        Run("frames 55");
        string asked = Run("click ShopSlot6", "click PurchaseButton");
        Assert.Contains("currentActivity.ButtonShowChapin", asked);
        // Slot 6 costs 8000: 99999 − 8000 = 91999. It grants Character_7, shows the reward image
        // and hides the price.
        Assert.Equal(91999, Pref("coins"));
        Assert.Equal(1, Pref("Character_7"));
        Assert.True(Active("PanelReward"));
        Assert.Equal("chara/7", Get<Image>("RewardImage").sprite.name);
        Assert.False(Active("ShopSlot6Price"));

        Run("click ShopSlot7", "click PurchaseButton");
        // Slot 7 costs more than the 91999 left, so the get-coin panel opens and nothing is
        // charged or granted.
        Assert.True(Active("PanelGetCoin"));
        Assert.Equal(0, Pref("Character_8"));
        Assert.Equal(91999, Pref("coins"));

        asked = Run("click ShopSlot2", "click PurchaseButton");
        // Slot 2 is unlocked through the phone request instead of with coins.
        Assert.Contains("currentActivity.UnlockSkin", asked);
        Assert.Equal(0, Pref("Character_3"));
        Assert.Equal(91999, Pref("coins"));
    }

    [Fact]
    public void ShopSelectKeepsOneFlagAndThePhoneCallbacksGrantTheItem()
    {
        Open("Menu");
        Run("click ShopSlot2", "click SelectItemButton");
        // Selecting sets the new flag and clears the old one, so only one character is flagged at
        // a time.
        Assert.Equal(1, Pref("Character_3selected"));
        Assert.Equal(0, Pref("Character_1selected"));
        // towBtn hides both the purchase and the select button.
        Run("send Shop towBtn");
        Assert.False(Active("PurchaseButton") || Active("SelectItemButton"));
        // Renaming the item shows that the Video callback grants the pref named by the item, along
        // with Character_3 and SM_Chr_Attach_3.
        Get<ItemsShop>("Shop").items[2].name = "Helmet_3";
        Run("send Shop Video");
        Assert.Equal(1, Pref("Helmet_3"));
        Assert.Equal(1, Pref("Character_3"));
        Assert.Equal(1, Pref("SM_Chr_Attach_3"));
        Assert.False(Active("ShopSlot2Price"));
        Assert.True(Active("SelectItemButton"));
        // The pay callback after towBtn still ends with the Select button showing for the owned
        // slot.
        Run("send Shop towBtn", "send Shop PayHuawei");
        Assert.True(Active("SelectItemButton"));
        Run("send Shop delet");
        // delet sets coins to 0.
        Assert.Equal(0, Pref("coins"));
    }

    [Fact]
    public void PickerCardsShowSelectOrUnlockAndSaveTheChoice()
    {
        Open("Menu");
        Run("click Card3");
        Assert.True(Active("Model3"));
        // Card 3 is locked on first run, so Unlock shows instead of Select.
        Assert.True(Active("UnlockButton"));
        Assert.False(Active("SelectButton"));
        // Unlocking prints a rewarded-ad request, then both unlocks and selects character 3.
        Assert.Contains("rewarded ad", Run("click UnlockButton"));
        Assert.Equal(1, Pref("3CharacterUnlock"));
        Assert.Equal(3, Pref("CharacterSelect"));
        Assert.True(Active("SelectButton"));
        Assert.False(Active("UnlockButton"));
        Run("click Card0");
        Assert.False(Active("Model3"));
        Run("click SelectButton");
        Assert.Equal(0, Pref("CharacterSelect"));
        // A saved choice of 3 shows model 3 on the next launch.
        PlayerPrefs.SetInt("CharacterSelect", 3);
        Open("Menu", false);
        Assert.True(Active("Model3"));
    }

    [Fact]
    public void InMatchSkinsShowLocksAndChangeOnlyUnlockedOnesWithoutAnAd()
    {
        // Prefs are cleared by hand, then the scene is opened with clear false, so character 2
        // stays unlocked and selected.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("2CharacterUnlock", 1);
        PlayerPrefs.SetInt("CharacterSelect", 2);
        Open("Menu", false);
        Run("send GameManager loadSmalMap 1", "frames 1");
        Assert.True(Obj("PlayerModel2").activeSelf);
        // Ending the match opens the skin panel, where only locked skins show a lock.
        Run("send GamePlayManager EnemiesDeath", "frames 1");
        Assert.True(Active("SkinPanel"));
        Assert.False(Active("SkinLock2"));
        Assert.True(Active("SkinLock3"));
        // The chosen skin shows at once, but CharacterSelect stays 2 until FinishSelect saves 3
        // and marks it unlocked.
        Run("click SkinButton3", "click SkinSelectButton");
        Assert.True(Obj("PlayerModel3").activeSelf);
        Assert.False(Obj("PlayerModel2").activeSelf);
        Assert.True(Active("SkinPanel"));
        Assert.Equal(2, Pref("CharacterSelect"));
        Run("send SkinPanel FinishSelect");
        Assert.Equal(3, Pref("CharacterSelect"));
        Assert.Equal(1, Pref("3CharacterUnlock"));
        Assert.False(Active("SkinPanel"));

        // A locked skin asks for a rewarded ad, then unlocks and shows.
        Assert.Contains("rewarded ad", Run("click SimpleSkin5"));
        Assert.Equal(1, Pref("5CharacterUnlock"));
        Assert.True(Obj("PlayerModel5").activeSelf);
        // An unlocked skin switches with no ad, saves 2 and hides model 5.
        Assert.DoesNotContain("rewarded ad", Run("click SimpleSkin2"));
        Assert.Equal(2, Pref("CharacterSelect"));
        Assert.False(Obj("PlayerModel5").activeSelf);
    }

    [Fact]
    public void PayPageGrantsCharactersAndHidesTheirButtons()
    {
        Open("Menu");
        // CallPay grants Character_2, shows its reward sprite and hides the pay page with its
        // button.
        Run("send Strategy CallPay", "frames 1");
        Assert.Equal(1, Pref("Character_2"));
        Assert.Equal("chara/Character_2", Get<Image>("RewardImage").sprite.name);
        Assert.False(Active("PayPage"));
        Assert.False(Active("PayPageButton"));
        Assert.True(Active("VideoSkinButton3"));
        // After a frame, each video-skin and free-coin callback hides its own button.
        Run("send Strategy VideoSkin3", "send Strategy VideoSkin6", "send Strategy FreeCoinSuccess", "frames 1");
        Assert.False(Active("VideoSkinButton3") || Active("VideoSkinButton6") || Active("FreeCoinButton"));
        Assert.Contains("interstitial", Run("send Strategy ButtonShowChapin"));
    }

    [Fact]
    public void PlayerRidesThePlaneUntilItJumpsByButtonOrKey()
    {
        // Each way of jumping gets its own fresh battle.
        foreach (string jump in new[] { "click ParachuteButton", "key P", "key F" })
        {
            Battle();
            // The jump button is still hidden at 80 frames and appears by 85.
            Run("frames 80");
            Assert.False(Active("ParachuteButton"));
            Run("frames 5");
            Assert.True(Active("ParachuteButton"));
            // While riding, the player's z matches the plane's.
            Assert.Equal(Obj("Plane").transform.position.z, Obj("Player").transform.position.z);
            Run(jump);
            Assert.True(Active("Player"));
            Assert.True(Active("Input"));
            Assert.False(Active("ParachuteButton"));
            // After the jump the player and its input are active, the button is hidden again and
            // the plane camera is destroyed.
            Assert.False(Exists("PlaneCamera"));
        }
    }

    [Fact]
    public void JumpIsForcedAtTheEndOfTheFlight()
    {
        Battle();
        // At 293 frames the player is still aboard. By 295 the flight has ended and the jump is
        // forced, leaving isfly true.
        Run("frames 293");
        Assert.False(Active("Player"));
        Run("frames 2");
        Assert.True(Active("Player"));
        Assert.True(Get<scaneManager>("ScaneManager").isfly);
    }

    [Fact]
    public void LandingShowsGroundAndStartsTheBattle()
    {
        Battle(4);
        // 145 frames after the jump the ground shows, but no enemy has spawned yet.
        Run("key P", "frames 145");
        Assert.True(Active("Ground"));
        Assert.False(Exists("Enemy(Clone)"));
        Run("frames 20");
        Assert.Equal(0, Obj("Player").transform.position.y);
        var sides = Engine.Objects.Where(g => g.name == "Enemy(Clone)").Select(g => g.GetComponent<Actor>().Side);
        // 20 frames later the player stands at y 0, and four enemies take sides 2 to 5, one side
        // each.
        Assert.Equal(new[] { 2, 3, 4, 5 }, sides.OrderBy(s => s));
    }

    [Fact]
    public void SpawnsKeepAwayFromThePlayerAndSkipWhenNoPointIsFarEnough()
    {
        Battle(6);
        Run("send SpawnEnemies StartBattle");
        Vector3 player = Obj("Player").transform.position;
        var enemies = Engine.Objects.Where(g => g.name == "Enemy(Clone)").ToList();
        Assert.Equal(6, enemies.Count);
        // Each enemy is lowered by 50 on y before measuring, and must then be more than 5 from the
        // player.
        Assert.All(enemies, e => Assert.True(Vector3.Distance(player, e.transform.position - new Vector3(0, 50)) > 5));

        Battle(6);
        // With a 1000 minimum distance no spawn point qualifies, so none spawn, while the player
        // is still placed at y 0.
        Get<SpawnEnemies>("SpawnEnemies").SpawnDistancemax = 1000;
        Run("send SpawnEnemies StartBattle");
        Assert.False(Exists("Enemy(Clone)"));
        Assert.True(Obj("Player").transform.position.y == 0);
    }

    [Fact]
    public void MatchEndsAtNoEnemiesAndPaysForKills()
    {
        Battle(3);
        Run("send GamePlayManager addKilled", "send GamePlayManager addKilled");
        // With three enemies, two kills leave 1 alive and the match goes on.
        Assert.Equal("1", Label("EnemiesAlive"));
        Assert.False(Active("FinishPanel"));
        Run("send GamePlayManager EnemiesDeath");
        Assert.Equal("0", Label("EnemiesAlive"));
        Assert.True(Active("FinishPanel"));
        Assert.False(Active("Input"));
        // Two kills pay 10 coins and 100 score each. The seeded 9999 grows to 10019 coins and
        // 10199 score.
        Assert.Equal("20", Label("MatchCoins"));
        Assert.Equal("200", Label("MatchScore"));
        Assert.Equal(10019, Pref("coins"));
        Assert.Equal(10199, Pref("score"));
        // A kill after the finish adds nothing to either pref.
        Run("send GamePlayManager addKilled");
        Assert.Equal(10019, Pref("coins"));
        Assert.Equal(10199, Pref("score"));
    }

    [Fact]
    public void PauseSlowsTimeAndTheAdSetsHealthOnlyOnAnActivePlayer()
    {
        Battle();
        Run("send GamePlayManager PauseGame");
        Assert.Equal(0.01f, Time.timeScale);
        Run("send GamePlayManager Next");
        Assert.Equal(1f, Time.timeScale);
        // Before the jump the player is inactive, so AddHealth leaves 100. After key P it sets
        // 500.
        Run("send GamePlayManager AddHealth");
        Assert.Equal(100, Get<CharacterHealth>("Player").Health);
        Run("key P", "send GamePlayManager AddHealth");
        Assert.Equal(500, Get<CharacterHealth>("Player").Health);
    }

    [Fact]
    public void MapCameraFollowsThePlayerAndKeysOpenAndCloseTheBigMap()
    {
        Battle();
        Run("frames 1");
        Vector3 player = Obj("Player").transform.position;
        // Each frame the map camera sits 100 above the player's x and z.
        Assert.Equal(new Vector3(player.x, 100, player.z), Obj("MapCamera").transform.position);
        // Alpha1 moves it to the big-map spot at (0, 300, 0). Alpha2 returns it to player height
        // 100.
        Run("key Alpha1", "frames 1");
        Assert.Equal(new Vector3(0, 300, 0), Obj("MapCamera").transform.position);
        Run("key Alpha2", "frames 1");
        Assert.Equal(100, Obj("MapCamera").transform.position.y);
    }

    [Fact]
    public void MedkitHealsOnlyThePlayerAndKillZoneHurts()
    {
        Battle();
        // The medkit ignores enemies and stays in place.
        Run("touch Medkit Enemy");
        Assert.Equal(100, Get<CharacterHealth>("Enemy").Health);
        Assert.True(Exists("Medkit"));
        Run("touch Medkit Player");
        // On the player it adds 200 (100 → 300) and is removed.
        Assert.Equal(300, Get<CharacterHealth>("Player").Health);
        Assert.False(Exists("Medkit"));
        Run("touch KillZone Player");
        // The kill zone takes 2000 with no clamp at zero: 300 − 2000 = −1700.
        Assert.Equal(-1700, Get<CharacterHealth>("Player").Health);
    }

    [Fact]
    public void InventoryShowsTheWeaponInHandAndHolstersTheRest()
    {
        Battle();
        // The weapon in hand is shown and its holster hidden. The other weapon is the reverse.
        Assert.True(Obj("Rifle").activeSelf);
        Assert.False(Obj("RifleHolster").activeSelf);
        Assert.False(Obj("Pistol").activeSelf);
        Assert.True(Obj("PistolHolster").activeSelf);
        string said = Run("send Player ChangeGunShowChapin 2", "send Player ChangeGunShowChapin 2", "send Player ChangeGunShowChapin 3");
        // Counts marker occurrences in the output: the three gun-change requests print it twice.
        Assert.Equal(2, said.Split("换枪").Length - 1);

        var unarmed = new GameObject("Unarmed");
        // Components added to an inactive object wait to start until it is activated, so Weapons
        // is set before the inventory applies item and holster visibility.
        unarmed.SetActive(false);
        unarmed.AddComponent<CharacterMotor>();
        var item = new GameObject("Item");
        var holster = new GameObject("Holster");
        holster.SetActive(false);
        unarmed.AddComponent<CharacterInventory>().Weapons = new[] { new WeaponDescription { RightItem = item, RightHolster = holster } };
        unarmed.SetActive(true);
        Assert.False(item.activeSelf);
        Assert.True(holster.activeSelf);
    }

    [Fact]
    public void EnemiesShowTheirFirstBodyPaintedLikeTheHelmet()
    {
        Battle(3);
        // 170 frames after the jump passes the 165 at which the landing test saw enemies spawn.
        Run("key P", "frames 170");
        var enemies = Engine.Objects.Where(g => g.name == "Enemy(Clone)").ToList();
        Assert.Equal(3, enemies.Count);
        foreach (GameObject enemy in enemies)
        {
            Transform body = enemy.transform.GetChild(0);
            Assert.True(body.gameObject.activeSelf);
            Material paint = body.GetComponent<SkinnedMeshRenderer>().material;
            // Each enemy's first body uses a material from the template's ColorMat list. The same
            // instance is on the helmet renderer, and that body is characters[0].
            Assert.Contains(paint, Get<choosecharacter>("Enemy").ColorMat);
            Assert.Same(paint, enemy.GetComponent<choosecharacter>().toukui.material);
            Assert.Same(body.gameObject, enemy.GetComponent<choosecharacter>().characters[0]);
        }
    }

    [Fact]
    public void PhoneLinksAskThePhone()
    {
        Open("Menu");
        Assert.Contains("interstitial", Run("click AdButton"));
        // With only the seeded 9999 coins, slot 7 is unaffordable, and this path prints an
        // interstitial request.
        Assert.Contains("interstitial", Run("click ShopSlot7", "click PurchaseButton"));
        string said = Run("send More ClickMoreButton", "send More ClickKeFuButton", "send More ClickYinSiButton", "send RateUs OpenUrl");
        Assert.Contains("more games", said);
        Assert.Contains("customer service", said);
        Assert.Contains("privacy", said);
        // Each info button prints its own request. RateUs prints an OpenURL line for its rating
        // link.
        Assert.Contains("OpenURL https://example.com/rate", said);
    }

    [Fact]
    public void MenuEffectsSweepPulseAndScroll()
    {
        Open("Menu");
        // At start the sweep sits at x −196 and the pulse scale at 1.01.
        Assert.Equal(-196, Obj("Bling").transform.localPosition.x);
        Assert.Equal(1.01f, Obj("StartPulse").transform.localScale.x, 3);
        Run("frames 41");
        Assert.True(Obj("StartPulse").transform.localScale.x < 1.05f);
        // After 149 frames in all, the sweep rests at (−200, 105, 0).
        Run("frames 108");
        Assert.Equal(new Vector3(-200, 105, 0), Obj("Bling").transform.localPosition);
        // Add moves the scrollbar to 1 and Minus back to 0.
        Run("send CharacterScroll Add");
        Assert.Equal(1, Get<Scrollbar>("CharacterScroll").value);
        Run("send CharacterScroll Minus");
        Assert.Equal(0, Get<Scrollbar>("CharacterScroll").value);
    }
}
