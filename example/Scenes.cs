// The scenes that Unity would load, built in code in place of the scene files: the objects that
// the scripts look up or are handed, wired as a scene would wire them. Placeholders are blank:
// names, and no art.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Register has to run before any scene command: Host.Do accepts a scene name only if it is
        // a key here, and SceneManager.Switch calls the builder stored under that name.
        SceneManager.builders["Splash"] = Splash;
        SceneManager.builders["Main_Menu"] = MainMenu;
        SceneManager.builders["Character_Selection"] = CharacterSelection;
        SceneManager.builders["Stage_Selection"] = StageSelection;
        // Level_Selection builds nothing, so loading it leaves only the objects kept across loads,
        // and Print shows just its header.
        SceneManager.builders["Level_Selection"] = delegate { };
        SceneManager.builders["Loading"] = Loading;
        // The keys "1" to "10" all map to the same Level builder, so "scene 7" builds exactly what
        // "scene 1" builds.
        for (int level = 1; level <= 10; level++)
        {
            SceneManager.builders[level.ToString()] = Level;
        }
    }

    /// <summary>
    /// The GameObject constructor already adds the object to Engine.objects. The order of Make
    /// calls is therefore the order of the printed roots and the order in which Host.Named finds a
    /// name. Children follow the order of their SetParent calls.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
        {
            obj.transform.SetParent(parent.transform);
        }
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Panels start inactive, which hides them and their children from Print and from
    /// GameObject.Find. Their buttons can't be clicked until a script or the activate command turns
    /// the panel on.
    /// </summary>
    static GameObject Panel(string name, GameObject parent = null)
    {
        return Make(name, parent, false);
    }

    /// <summary>
    /// The click delegate is exactly what Host calls on "click". No other handler sits between
    /// them.
    /// </summary>
    static Button MakeButton(string name, Action click, GameObject parent = null)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        button.onClick = click;
        return button;
    }

    static GameObject MakeImage(string name, GameObject parent = null, bool active = true)
    {
        GameObject obj = Make(name, parent, active);
        obj.AddComponent<Image>();
        return obj;
    }

    /// <summary>
    /// The Bg object is taken out of Engine.objects as a prefab, so it is neither printed nor found
    /// by Find or FindGameObjectWithTag. Only the splash script holds a reference to it.
    /// </summary>
    static void Splash()
    {
        GameObject music = Make("Bg");
        music.tag = "Bg";
        Engine.Prefab(music);
        Make("splash").AddComponent<splash>().Bg = music;
    }

    static void MainMenu()
    {
        // Each button is bound to a method of this one manager instance, so the manager has to
        // exist before the buttons are made.
        Main_Menu_Manager menu = Make("Main_Menu_Manager").AddComponent<Main_Menu_Manager>();
        MakeButton("Play", menu.Play_Btn);
        MakeButton("Rate", menu.Feed_Back);
        MakeButton("More Games", menu.More_Games);
        GameObject label = Make("Tap To Play");
        // The CanvasGroup sits on the label itself, and Print shows its alpha as the fader changes
        // it.
        label.AddComponent<fader>().UiElement = label.AddComponent<CanvasGroup>();
    }

    static void CharacterSelection()
    {
        GameObject model = Make("Fighter");
        // The Renderer starts with no sharedMaterial, so no material is printed until texture1
        // sets one from the array below.
        model.AddComponent<Renderer>();
        texture1 fighter = model.AddComponent<texture1>();
        fighter.materials = new Material[] { new Material("default"), new Material("king"), new Material("nina"), new Material("law") };
        fighter.lawGlow = MakeImage("law glow");
        fighter.kingGlow = MakeImage("king glow");
        fighter.NinaGlow = MakeImage("nina glow");
        // The three character panels start hidden, while the three glow images start active.
        fighter.law = Panel("law");
        fighter.king = Panel("king");
        fighter.nina = Panel("nina");
        MakeButton("Law", fighter.LawButton);
        MakeButton("King", fighter.KingButton);
        MakeButton("Nina", fighter.NinaButton);
    }

    static void StageSelection()
    {
        Stage_Selection stages = Make("Stage_Selection").AddComponent<Stage_Selection>();
        stages.coins = Make("Coins").AddComponent<Text>();
        stages.Selector = Panel("Selector");
        Button city = MakeButton("City", stages.city);
        // City and Village sit at -200 and 200 on x, so Print shows them with " at (-200, 0, 0)"
        // and " at (200, 0, 0)".
        city.transform.position = new Vector3(-200, 0, 0);
        Button village = MakeButton("Village", stages.village);
        village.transform.position = new Vector3(200, 0, 0);
        // This Stage_Data gets the same Selector object as Stage_Selection, so either script
        // showing or hiding it changes one shared panel.
        village.gameObject.AddComponent<Stage_Data>().Selector = stages.Selector;
        // Picture, Name and Lock are active children of the Village button, so hiding the button
        // hides them too.
        Make("Village Picture", village.gameObject);
        Make("Village Name", village.gameObject);
        Make("Lock", village.gameObject);
        Button select = MakeButton("Select", stages.Select_Button);
        // Select starts not interactable: "click Select" is refused, and Print marks it "(not
        // interactable)" until a script changes that.
        select.interactable = false;
        stages.select_Btn = select.gameObject;
        stages.LockedPanel = Panel("LockedPanel");
        // Unlock and Close sit under the hidden LockedPanel, so they can be pressed only once that
        // panel is active.
        MakeButton("Unlock", stages.Unlock, stages.LockedPanel);
        MakeButton("Close", stages.Close, stages.LockedPanel);
        MakeButton("Back", stages.Back);
    }

    static void Loading()
    {
        loadingscript loading = Make("loadingscript").AddComponent<loadingscript>();
        // The slider is a child of the loadingscript object and starts at 0. Its value is clamped
        // to 0..1 and printed with two decimals.
        loading.sliderBar = Make("Loading Bar", loading.gameObject).AddComponent<Slider>();
    }

    static void Level()
    {
        WeatherManager weather = Make("WeatherManager").AddComponent<WeatherManager>();
        // Rain and Snow start active, under the WeatherManager object.
        weather.Rain = Make("Rain", weather.gameObject);
        weather.Snow = Make("Snow", weather.gameObject);

        Stage_Manager stage = Make("Stage_Manager").AddComponent<Stage_Manager>();
        stage.village = Make("Village", stage.gameObject);
        stage.city = Make("City", stage.gameObject);

        VechileManager fighters = Make("VechileManager").AddComponent<VechileManager>();
        // The order king, nina, law, jin, paul fixes indices 0 to 4, which the Revolver_Checker
        // fields below rely on.
        string[] names = { "king", "nina", "law", "jin", "paul" };
        fighters.Players = new GameObject[names.Length];
        GameObject[] revolvers = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            fighters.Players[i] = Panel(names[i], fighters.gameObject);
            // Each fighter panel gets a hidden "revolver" child, which shows only if both it and
            // its fighter are turned on.
            revolvers[i] = Panel(names[i] + " revolver", fighters.Players[i]);
        }
        Revolver_Checker checker = Make("Revolver_Checker").AddComponent<Revolver_Checker>();
        checker.king = fighters.Players[0];
        checker.nina = fighters.Players[1];
        checker.law = fighters.Players[2];
        checker.jin = fighters.Players[3];
        checker.paul = fighters.Players[4];
        checker.kingRevolver = revolvers[0];
        checker.ninaRevolver = revolvers[1];
        checker.LawRevolver = revolvers[2];
        checker.JinRevolver = revolvers[3];
        checker.PaulRevolver = revolvers[4];

        GameObject player = Make("Player");
        // The tag lets scripts reach the Player through FindGameObjectWithTag, as long as it is
        // active.
        player.tag = "Player";
        Weapons weapons = player.AddComponent<Weapons>();
        // Pickup i carries weaponIndex i, so this order must match Weapon_Obj. For example, "knife
        // pickup" has index 4 and turns on Weapon_Obj[4], the knife.
        string[] weaponNames = { "handgun", "revolver", "bat", "chain bat", "knife", "dagger" };
        weapons.Weapon_Obj = new GameObject[weaponNames.Length];
        GameObject[] pickups = new GameObject[weaponNames.Length];
        for (int i = 0; i < weaponNames.Length; i++)
        {
            weapons.Weapon_Obj[i] = Panel(weaponNames[i], player);
            pickups[i] = Make(weaponNames[i] + " pickup");
            pickups[i].AddComponent<WeaponPickup>().weaponIndex = i;
            // The pickups are taken out of the scene as prefabs. They are reached only through the
            // store's Weapons array.
            Engine.Prefab(pickups[i]);
        }
        // Only the revolver slot is tagged. The other weapon slots keep "Untagged".
        weapons.Weapon_Obj[1].tag = "Revolver";

        Weapon_Spawner spawner = Make("Weapon_Spawner").AddComponent<Weapon_Spawner>();
        // The two spawner sets use a different order from weaponNames (knife and dagger come
        // before bat), so first[4] is the bat and first[5] the slugger.
        GameObject[] first = WeaponSet(spawner.gameObject, "1"), second = WeaponSet(spawner.gameObject, "2");
        spawner.handgun = first[0];
        spawner.revolver = first[1];
        spawner.knife = first[2];
        spawner.dager = first[3];
        spawner.bat = first[4];
        spawner.slugger = first[5];
        spawner.handgun2 = second[0];
        spawner.revolver2 = second[1];
        spawner.knife2 = second[2];
        spawner.dager2 = second[3];
        spawner.bat2 = second[4];
        spawner.slugger2 = second[5];

        GameObject storePanel = Panel("Store");
        // The Shop Button opens the store through a closure over storePanel. Its Image lets Print
        // show "(image not enabled)" if a script disables it.
        MakeButton("Shop Button", delegate { storePanel.SetActive(true); }).gameObject.AddComponent<Image>();
        Weapon_Store store = Make("Weapon_Store").AddComponent<Weapon_Store>();
        store.weaponStore = storePanel;
        store.coins = Make("Store Coins", storePanel).AddComponent<Text>();
        store.Weapons = pickups;
        store.weaponspawner = spawner.gameObject;
        // The buy buttons live in the hidden Store panel, so the Shop Button has to be clicked
        // before any of them can be pressed.
        MakeButton("Buy HandGun", store.HandGunPurchase, storePanel);
        MakeButton("Buy Revolver", store.RevolverPurchase, storePanel);
        MakeButton("Buy Bat", store.BatPurchase, storePanel);
        MakeButton("Buy ChainBat", store.ChainBatPurchase, storePanel);
        MakeButton("Buy Knife", store.knifePurchase, storePanel);
        MakeButton("Buy Dagger", store.DaggerPurchase, storePanel);
        MakeButton("Close", store.Close, storePanel);
        store.CoinError = Panel("CoinError", storePanel);
        // CoinClose needs both CoinError and Store active before it can be pressed.
        MakeButton("CoinClose", store.CoinClose, store.CoinError);
        // The fade image is a root object that starts inactive, so it isn't printed until a script
        // activates it.
        store.fadingImage = MakeImage("Fade", null, false);

        Weapon_Store_tEST carousel = Make("Weapon_Store_tEST").AddComponent<Weapon_Store_tEST>();
        carousel.items = new GameObject[5];
        for (int i = 0; i < carousel.items.Length; i++)
        {
            // Only item 0 starts active. The other four carousel items are hidden.
            carousel.items[i] = Make("item " + i, carousel.gameObject, i == 0);
        }
        carousel.RightButton = MakeButton("Right", carousel.right, carousel.gameObject).gameObject;
        carousel.LeftButton = MakeButton("Left", carousel.left, carousel.gameObject).gameObject;

        BossHealth health = Make("PlayerHealthBar").AddComponent<BossHealth>();
        health.bossHealth = Panel("Boss Health", health.gameObject);
        health.EnemyHealth = Make("Enemy Health", health.gameObject);
        // Pulse and Boss Image start inactive while Enemy Health starts active. All of them are
        // children of the health object.
        health.PulseImage = MakeImage("Pulse", health.gameObject, false);
        health.BossImage = MakeImage("Boss Image", health.gameObject, false);
        health.FakeHealthBar = Panel("Entrance Bar", health.gameObject);
        // The slider sits on the hidden Entrance Bar panel itself, so it is printed only once the
        // panel is on.
        health.FakeHealth = health.FakeHealthBar.AddComponent<Slider>();
        health.firstBg = Make("First Bg");
        health.secondBg = Panel("Second Bg");
        // The boss panel starts inactive, so BossScript's Start runs only in the first frame after
        // something activates it.
        Panel("Boss").AddComponent<BossScript>();

        GameObject win = Panel("Win");
        // Wining and LevelUnlock share the hidden Win object. Neither starts until Win is
        // activated.
        win.AddComponent<Wining>().youwon = Panel("You Won", win);
        win.AddComponent<LevelUnlock>();
    }

    // One of the Weapon_Spawner's two sets, placed in the level: handgun, revolver, knife, dagger,
    // bat, slugger, in the order of its fields.
    static GameObject[] WeaponSet(GameObject spawner, string set)
    {
        string[] names = { "handgun", "revolver", "knife", "dagger", "bat", "slugger" };
        GameObject[] weapons = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Set "1" gives names such as "knife 1". The objects are active children of the
            // spawner.
            weapons[i] = Make(names[i] + " " + set, spawner);
        }
        return weapons;
    }
}
