// The scenes, built in code as the game's scene files would hold them, with the fields a scene
// would fill in the inspector.
using System.Linq;
using CoverShooter;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside the engine's scene swap, where activation is held back. So no Awake,
/// OnEnable or Start runs until the whole scene is built and every cross-reference below is already
/// set.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The keys must match the names passed to LoadScene: Main loads "Loading", and the Loader
        // buttons below pass "Demo" and "Menu".
        Engine.Register("Loading", Loading);
        Engine.Register("Menu", Menu);
        Engine.Register("Demo", Demo);
    }

    /// <summary>
    /// The parent is set before SetActive, so activeInHierarchy already counts the parent's state.
    /// An inactive parent keeps its children's scripts from running, since the engine skips any
    /// script whose object is not active in the hierarchy.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component =>
        Obj(name, parent, active).AddComponent<T>();

    // A button on the component's object, wired to the action as a scene wires onClick.
    static T Click<T>(T component, UnityAction action) where T : Component
    {
        // Each call adds another Button, and Program's click command presses only the first one an
        // object has.
        component.gameObject.AddComponent<Button>().onClick.AddListener(action);
        return component;
    }

    /// <summary>
    /// Makes a bare object holding only a Transform and one wired Button, returned as a GameObject
    /// for fields that take a button object.
    /// </summary>
    static GameObject Wire(string name, UnityAction action, GameObject parent = null) =>
        Click(Obj(name, parent).transform, action).gameObject;

    static void Loading()
    {
        var bar = Obj("LoadingBar");
        // The bar starts empty. fillAmount is clamped to 0..1, so later writes outside that range
        // stop at the ends.
        bar.AddComponent<Image>().fillAmount = 0;
        bar.AddComponent<FakeLoading>();
        Obj("MelranorLoading").AddComponent<MelranorLoading>();
    }

    /// <summary>
    /// Builds the LoadScene wiring for a scene that can be left. For example, Loader("Demo") adds a
    /// button named "DemoButton" whose click calls loader.LoadButton("Demo").
    /// </summary>
    static void Loader(string next)
    {
        var loader = Add<LoadScene>("LoadScene");
        loader.m_Text = Add<Text>("LoadingText");
        // The loading panel starts inactive, so nothing on it runs at scene start.
        loader.panelLoadind = Obj("PanelLoading", null, false);
        loader.scrollbar = Add<Slider>("LoadingSlider");
        Wire(next + "Button", () => loader.LoadButton(next));
    }

    static void Menu()
    {
        Obj("Init").AddComponent<Init>();
        Loader("Demo");
        var gm = Add<GameManager>("GameManager");
        gm.LockMapPanel = Obj("LockMapPanel");
        gm.lockpannel = Add<Button>("LockMapButton");
        gm.scoretext = Add<Text>("ScoreText");
        gm.coinstext = Add<Text>("CoinsText");
        Wire("SmallMapButton", () => gm.loadSmalMap(5));
        Wire("GiantMapButton", () => gm.loadGianMap(10));
        Obj("TestCoin").AddComponent<TestCoin>();

        // The reward panel starts inactive with its image and text as children, so they are
        // inactive too. The shop and Strategy below both point at this one panel.
        var reward = Add<RewardManager>("PanelReward", null, false);
        reward.image = Add<Image>("RewardImage", reward.gameObject);
        reward.text = Add<Text>("RewardText", reward.gameObject);
        var shop = Add<ItemsShop>("Shop");
        shop.rewardManager = reward;
        shop.PanelReward = reward.gameObject;
        shop.PanelGetCoin = Obj("PanelGetCoin", null, false);
        // OnEnableAD sits on an inactive panel, so its Awake and OnEnable run only when something
        // calls SetActive(true) on PanelGetCoin, not at scene load.
        shop.PanelGetCoin.AddComponent<OnEnableAD>();
        shop.selected = Add<Image>("SelectedImage");
        shop.purshaseButton = Wire("PurchaseButton", shop.BuyItem);
        shop.selelectButton = Wire("SelectItemButton", shop.selectitem);
        // There are eight shop entries, and index i ties together items[i], ShopModel i and
        // ShopSlot i, which is also buttonManager[i]. Only entry 0, priced 0, starts shipped and
        // selected, with its model active.
        int[] prices = { 0, 1000, 1500, 2000, 2500, 3000, 8000, 500000 };
        shop.items = new Items[prices.Length];
        shop.buttonManager = new ButtonManager[prices.Length];
        for (int i = 0; i < prices.Length; i++)
        {
            shop.items[i] = new Items { name = "Character_" + (i + 1), price = prices[i], shipped = i == 0 ? 1 : 0, selected = i == 0 ? 1 : 0, character = Obj("ShopModel" + i, null, i == 0) };
            var slot = Add<ButtonManager>("ShopSlot" + i);
            slot.shop = shop;
            slot.image = slot.gameObject.AddComponent<Image>();
            slot.price = Add<Text>("ShopSlot" + i + "Price", slot.gameObject);
            // Click returns the slot itself, so the array holds the ButtonManager whose own Button
            // calls ButtonSelected.
            shop.buttonManager[i] = Click(slot, slot.ButtonSelected);
        }

        var characters = Obj("Characters");
        // The thirteen models are created as children in order, so Characters.GetChild(i) is Model
        // i. CharacterChange is added after them.
        for (int i = 0; i < 13; i++) Obj("Model" + i, characters, false);
        characters.AddComponent<CharacterChange>();
        // The select and unlock buttons start inactive. The unlock button and every card hold the
        // select button's object.
        var select = Add<SelectButton>("SelectButton", null, false);
        Click(select, select.ClickSelectButton);
        var unlock = Add<UnlockButton>("UnlockButton", null, false);
        unlock.SelectButton = select.gameObject;
        Click(unlock, unlock.ClickUnlockButton);
        for (int i = 0; i < 13; i++)
        {
            var card = Add<CharaterButton>("Card" + i);
            // The card's Button gets no listener here.
            card.gameObject.AddComponent<Button>();
            card.Index = i;
            card.SelectButton = select.gameObject;
            card.UnlockButton = unlock.gameObject;
            card.Characters = characters.transform;
        }

        // Strategy shares the same reward panel and reward manager as the shop.
        var strategy = Add<Strategy>("Strategy");
        strategy.PayPage = Obj("PayPage");
        strategy.rewardManager = reward;
        strategy.PanelReward = reward.gameObject;
        strategy.PayPageBtn = Obj("PayPageButton");
        strategy.VideoSkinBtn3 = Obj("VideoSkinButton3");
        strategy.VideoSkinBtn6 = Obj("VideoSkinButton6");
        strategy.FreeNoCion = Obj("FreeCoinButton");

        Obj("More").AddComponent<MoreButton>();
        Obj("RateUs").AddComponent<RateUs>().URL = "https://example.com/rate";
        var ad = Add<ClickButtonAD>("AdButton");
        Click(ad, ad.ClickButton);
        // With no parent, this localPosition is also the world position.
        Add<BlingButton>("Bling").transform.localPosition = new Vector3(-200, 105, 0);
        Obj("StartPulse").AddComponent<SmallBig>();
        Add<Scrollbar>("CharacterScroll").gameObject.AddComponent<ScrollControl>();
    }

    /// <summary>
    /// Only the right item and its holster are set, both as children of the owner. The holster
    /// starts inactive, and the other fields stay null.
    /// </summary>
    static WeaponDescription Weapon(string name, GameObject owner) =>
        new WeaponDescription { RightItem = Obj(name, owner), RightHolster = Obj(name + "Holster", owner, false) };

    static void Demo()
    {
        Loader("Menu");
        var input = Obj("Input");
        var player = Obj("Player");
        // Starting at y 100, the motor lowers the player 25 units a second. With 0.02 s frames at
        // timeScale 1 that is 0.5 a frame, so the player lands after 200 frames.
        player.tag = "Player";
        player.transform.position = new Vector3(0, 100, 0);
        // These thirteen are the player's first children, so player.transform.GetChild(i) below is
        // PlayerModel i. The weapon objects come after them as children 13 to 16.
        for (int i = 0; i < 13; i++) Obj("PlayerModel" + i, player, false);
        var motor = player.AddComponent<CharacterMotor>();
        player.AddComponent<CharacterHealth>();
        player.AddComponent<Actor>().Side = 1;
        player.AddComponent<Collider>();
        player.AddComponent<CharacterInit>();
        var weapons = new[] { Weapon("Rifle", player), Weapon("Pistol", player) };
        // The motor starts equipped with the rifle, the first of the two weapons the inventory
        // holds.
        motor.IsEquipped = true;
        motor.Weapon = weapons[0];
        player.AddComponent<CharacterInventory>().Weapons = weapons;
        // Items Character_1 to Character_13 are made here, with item i bound to PlayerModel i.
        Add<iItemsManager>("ItemsManager").items = Enumerable.Range(0, 13)
            .Select(i => new Items { name = "Character_" + (i + 1), character = player.transform.GetChild(i).gameObject }).ToArray();

        var scane = Add<scaneManager>("ScaneManager");
        scane.ground = Obj("Ground");
        scane.camera = Obj("PlaneCamera");
        scane.Plane = Obj("Plane");
        scane.Player = player;
        scane.input = input;
        scane.speed = 60;
        scane.ButtonParachut = Wire("ParachuteButton", scane.Parachut);

        // The enemy is kept inactive as a template. SpawnEnemies gets it as its only prefab, and
        // Instantiate copies activeSelf, so each copy also starts inactive.
        var enemy = Obj("Enemy", null, false);
        enemy.AddComponent<CharacterMotor>();
        enemy.AddComponent<CharacterHealth>();
        enemy.AddComponent<Actor>();
        enemy.AddComponent<Collider>();
        var looks = enemy.AddComponent<choosecharacter>();
        // When the enemy is copied, these references are remapped to the copy's own bodies and
        // helmet. The nine materials Color0 to Color8 belong to no object, so they stay shared.
        looks.characters = new[] { Obj("EnemyBody0", enemy, false), Obj("EnemyBody1", enemy, false) };
        foreach (GameObject body in looks.characters) body.AddComponent<SkinnedMeshRenderer>();
        looks.cloats = new GameObject[0];
        looks.toukui = Add<MeshRenderer>("Helmet", enemy);
        looks.ColorMat = Enumerable.Range(0, 9).Select(i => new Material { name = "Color" + i }).ToArray();
        var spawn = Add<SpawnEnemies>("SpawnEnemies");
        spawn.MyPlayer = player.transform;
        spawn.EnemyPrefabs = new[] { enemy };
        spawn.spawnPosition = new Transform[0];

        var play = Add<GamePlayManager>("GamePlayManager");
        play.input = input;
        play.finishPanel = Obj("FinishPanel", null, false);
        play.enemiesAlive = Add<Text>("EnemiesAlive");
        play.enemiesMax = Add<Text>("EnemiesMax");
        play.Killed1 = Add<Text>("Killed1");
        play.KilledText = Add<Text>("KilledText");
        play.playerKilled = Add<Text>("PlayerKilled");
        play.coinstext = Add<Text>("MatchCoins");
        play.scoretext = Add<Text>("MatchScore");

        var skin = Add<GameChangeSkin>("SkinPanel", null, false);
        skin.Player = player;
        // OnEnableSkin sits on the inactive finish panel and is given the inactive skin panel.
        play.finishPanel.AddComponent<OnEnableSkin>().SkinPanel = skin.gameObject;
        Wire("SkinSelectButton", skin.ClickSelect, skin.gameObject);
        for (int i = 0; i < 13; i++)
        {
            // A fresh copy is made each pass. Otherwise every lambda would capture the one loop
            // variable i and call ChangeCharacter(13) once the loop has ended.
            int index = i;
            var button = Add<GameChangeSkinButton>("SkinButton" + i, skin.gameObject);
            button.Index = i;
            Obj("SkinLock" + i, button.gameObject);
            Click(button, () => skin.ChangeCharacter(index));
            var simple = Add<CharacterChangeSimple>("SimpleSkin" + i, skin.gameObject);
            simple.Index = i;
            simple.Player = player.transform;
            // Like the cards, this Button gets no listener here.
            simple.gameObject.AddComponent<Button>();
            Obj("SimpleLock" + i, simple.gameObject);
        }

        var map = Add<MapManager>("MapManager");
        map.Player = player;
        map.Camera = Obj("MapCamera");
        Obj("MapLayer").AddComponent<mapLayer>();
        // Medkit and KillZone each get a Collider. The touch command passes the other object's
        // Collider, so "touch Medkit Player" sends Player's Collider to Medkit's OnTriggerEnter.
        Add<Medical>("Medkit").gameObject.AddComponent<Collider>();
        Add<Destroy>("KillZone").gameObject.AddComponent<Collider>();
    }
}
