/*
 * Drives the game's scenes through a text command host and checks what each script does, from the
 * splash and menus through stage and level selection to loading, the shop and the fights. The
 * constructor resets the shared static world, registers the scenes and sends console output to a
 * buffer, so that logged lines such as store URLs and ad calls can be checked afterwards. Tests
 * send commands ("scene", "wait", "click", "key", "activate") through Do. They then look up
 * objects by name and check whether they are active, what their components hold, the active
 * scene's name and the saved preferences. Because every test uses the one static world, the
 * assembly attribute turns off parallel runs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job that the scripts offer, through the scenes as the example builds them.</summary>
public class Jobs
{
    /// <summary>
    /// Holds everything written to Console during one test; xUnit builds a new instance for each
    /// test, so each test gets an empty buffer.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Runs before every test, so state that an earlier test left in the static world doesn't carry
    /// over, and console output is captured from the first command on.
    /// </summary>
    public Jobs()
    {
        Engine.Reset();
        Scenes.Register();
        Console.SetOut(output);
    }

    /// <summary>
    /// Runs the commands in order and stops at the first one the host rejects; the command text is
    /// the assertion message, so a failure names the step that broke.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.True(Host.Do(command), command);
        }
    }

    /// <summary>
    /// Uses activeInHierarchy, so an object counts as hidden when it or any parent is inactive;
    /// tests that need only the object's own flag read activeSelf instead.
    /// </summary>
    static bool Shown(string name)
    {
        return Host.Named(name).activeInHierarchy;
    }

    static T Get<T>(string name)
    {
        return Host.Named(name).GetComponent<T>();
    }

    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void SplashKeepsTheMusicAndOpensTheMenuAfterTwoSeconds()
    {
        // Waiting 1.9 s and then 0.2 s more brackets the two-second delay: the splash is still
        // active just before it and the menu just after.
        Do("scene Splash", "wait 1.9");
        Assert.Equal("Splash", Scene());
        Do("wait 0.2");
        Assert.Equal("Main_Menu", Scene());
        Do("scene Stage_Selection");
        // Unity names instantiated copies with "(Clone)"; this copy is still active after two more
        // scene loads.
        Assert.True(Shown("Bg(Clone)"));
    }

    [Fact]
    public void MainMenuStartRestoresTimeAndShowsAnInterstitial()
    {
        // Time scale starts at 0 so that reading 1 afterwards shows the menu set it, rather than
        // it being the default.
        Time.timeScale = 0;
        Do("scene Main_Menu");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Chartboost: cache interstitial at Default", output.ToString());
        Assert.Contains("Chartboost: show interstitial at Default", output.ToString());
    }

    [Fact]
    public void MainMenuPlayOpensCharacterSelection()
    {
        Do("scene Main_Menu", "click Play");
        Assert.Equal("Character_Selection", Scene());
    }

    [Theory]
    [InlineData("Rate", "Open URL: market://details?id=")]
    [InlineData("More Games", "Open URL: market://search?q=pub:")]
    public void MainMenuOpensTheStorePages(string button, string opened)
    {
        // Only the URL prefix is checked, so any id or publisher name may follow it.
        Do("scene Main_Menu", "click " + button);
        Assert.Contains(opened, output.ToString());
    }

    [Fact]
    public void MainMenuBackKeyTellsStartApp()
    {
        // A frame runs before the key press, so the first check shows that nothing is logged
        // without it.
        Do("scene Main_Menu", "wait 0.1");
        Assert.DoesNotContain("StartApp", output.ToString());
        Do("key Escape");
        Assert.Contains("StartApp: back pressed", output.ToString());
    }

    [Fact]
    public void MenuLabelPulses()
    {
        Do("scene Main_Menu", "wait 0.5");
        // Sampled every half second with a 0.1 tolerance: near 0 at 0.5 s, near 1 at 1.0 s and
        // near 0 again at 1.5 s, which fits a fade cycle of about one second.
        CanvasGroup label = Get<CanvasGroup>("Tap To Play");
        Assert.Equal(0, label.alpha, 0.1);
        Do("wait 0.5");
        Assert.Equal(1, label.alpha, 0.1);
        Do("wait 0.5");
        Assert.Equal(0, label.alpha, 0.1);
    }

    [Theory]
    [InlineData("Law")]
    [InlineData("King")]
    [InlineData("Nina")]
    public void CharacterSelectionShowsOnlyThePickedFighter(string button)
    {
        string[] buttons = { "Law", "King", "Nina" };
        Do("scene Character_Selection");
        // Before any click the fighter uses the "default" material and no glow is on.
        Assert.Equal("default", Get<Renderer>("Fighter").sharedMaterial.name);
        foreach (string other in buttons)
        {
            Assert.False(Get<Image>(other.ToLower() + " glow").enabled);
        }
        // The other two fighters are clicked first and the chosen one last, so the test shows that
        // the last click wins and that earlier picks lose their glow and model.
        foreach (string other in buttons)
        {
            if (other != button)
            {
                Do("click " + other);
            }
        }
        Do("click " + button);
        // The material, the glow image and the fighter object are all named after the lower-case
        // button name.
        Assert.Equal(button.ToLower(), Get<Renderer>("Fighter").sharedMaterial.name);
        foreach (string other in buttons)
        {
            Assert.Equal(other == button, Get<Image>(other.ToLower() + " glow").enabled);
            Assert.Equal(other == button, Shown(other.ToLower()));
        }
    }

    [Fact]
    public void StageSelectionShowsCoinsAndCityEnablesSelect()
    {
        PlayerPrefs.SetInt("CoinPref", 1234);
        // Village is set to 1 first, so reading 0 after the click shows that City writes it.
        PlayerPrefs.SetInt("Village", 1);
        Do("scene Stage_Selection");
        Assert.Equal("1234", Get<Text>("Coins").text);
        Assert.False(Get<Button>("Select").interactable);
        Do("click City");
        Assert.Equal(0, PlayerPrefs.GetInt("Village"));
        Assert.True(Shown("Selector"));
        // Picking City shows the selector at x = -200 and enables Select.
        Assert.Equal(-200, Host.Named("Selector").transform.position.x);
        Assert.True(Get<Button>("Select").interactable);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void VillageIsLockedUntilKeyTen(bool unlocked)
    {
        // Preference key "10" set to 1 unlocks Village; without it the lock and the locked panel
        // show and Select stays off, and Close hides the panel.
        if (unlocked)
        {
            PlayerPrefs.SetInt("10", 1);
        }
        Do("scene Stage_Selection", "click Village");
        Assert.Equal(1, PlayerPrefs.GetInt("Village"));
        Assert.Equal(!unlocked, Shown("Lock"));
        Assert.Equal(unlocked, Get<Button>("Select").interactable);
        Assert.Equal(!unlocked, Shown("LockedPanel"));
        if (!unlocked)
        {
            Do("click Close");
            Assert.False(Shown("LockedPanel"));
        }
    }

    [Theory]
    [InlineData(5000, true)]
    [InlineData(4999, false)]
    public void UnlockNeedsFiveThousandCoins(int coins, bool unlocks)
    {
        PlayerPrefs.SetInt("CoinPref", coins);
        // Village is picked again after Unlock, so Select's state shows whether the purchase went
        // through: 5000 coins unlock it and 4999 do not.
        Do("scene Stage_Selection", "click Village", "click Unlock", "click Village");
        Assert.Equal(unlocks, Get<Button>("Select").interactable);
    }

    [Theory]
    [InlineData("Select", "Level_Selection")]
    [InlineData("Back", "Character_Selection")]
    public void StageSelectionMovesOn(string button, string scene)
    {
        // City is picked first because Select only becomes interactable once a stage is chosen.
        Do("scene Stage_Selection", "click City", "click " + button);
        Assert.Equal(scene, Scene());
    }

    [Fact]
    public void LoadingOpensTheSavedLevelWhileTheBarFills()
    {
        // Preferences come from a temporary file named by PLAYERPREFS; the finally block clears
        // the variable and deletes the file, so later tests don't read it.
        string prefs = Path.GetTempFileName();
        File.WriteAllText(prefs, "leveltoload=3\n");
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        try
        {
            Do("scene Loading");
            Slider bar = Get<Slider>("Loading Bar");
            float last = -1;
            // Every 0.02 s while Loading is active, the bar must be active and strictly higher
            // than before, and the scene must change within ten frames; the bar ends at 1 and the
            // saved level "3" opens.
            for (int frame = 0; Scene() == "Loading"; frame++)
            {
                Assert.True(frame < 10 && bar.gameObject.activeSelf && bar.value > last);
                last = bar.value;
                Do("wait 0.02");
            }
            Assert.Equal(1, last);
            Assert.Equal("3", Scene());
        }
        finally
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS", null);
            File.Delete(prefs);
        }
    }

    [Theory]
    [InlineData("1", false, false)]
    [InlineData("2", false, false)]
    [InlineData("3", true, false)]
    [InlineData("4", true, false)]
    [InlineData("5", false, true)]
    [InlineData("6", false, false)]
    [InlineData("7", false, false)]
    [InlineData("8", true, false)]
    [InlineData("9", true, false)]
    [InlineData("10", false, true)]
    public void WeatherFollowsTheLevel(string level, bool rain, bool snow)
    {
        // By the data rows, levels 3, 4, 8 and 9 show rain, 5 and 10 show snow, and the rest show
        // neither.
        Do("scene " + level);
        Assert.Equal(rain, Shown("Rain"));
        Assert.Equal(snow, Shown("Snow"));
    }

    [Theory]
    [InlineData(1, "Village", "City")]
    [InlineData(0, "City", "Village")]
    public void LevelShowsTheSavedStage(int village, string shown, string hidden)
    {
        PlayerPrefs.SetInt("Village", village);
        Do("scene 1");
        Assert.True(Shown(shown));
        Assert.False(Shown(hidden));
    }

    [Theory]
    [InlineData(0, "king")]
    [InlineData(3, "jin")]
    public void LevelShowsTheSelectedFighter(int selected, string fighter)
    {
        // The saved index picks one of five fighters, for example 0 for king and 3 for jin; only
        // that one is active.
        PlayerPrefs.SetInt("SelectedPlayer", selected);
        Do("scene 1");
        foreach (string name in new[] { "king", "nina", "law", "jin", "paul" })
        {
            Assert.Equal(name == fighter, Shown(name));
        }
    }

    [Theory]
    [InlineData("", "handgun revolver knife dagger bat slugger")]
    [InlineData("NoWeapon HandGun", "")]
    [InlineData("HandGun Revolver", "handgun")]
    [InlineData("Revolver Knife", "revolver")]
    [InlineData("Knife Bat", "knife")]
    [InlineData("Bat ChainBat", "bat")]
    [InlineData("ChainBat Dagger", "slugger")]
    [InlineData("Dagger", "dagger")]
    public void SpawnerShowsThePairOfTheFirstSavedWeapon(string keys, string shown)
    {
        // Each listed key is saved as 1. The rows imply a precedence of NoWeapon, HandGun,
        // Revolver, Knife, Bat, ChainBat, Dagger: with "Knife Bat", for example, only "knife 1"
        // and "knife 2" show. ChainBat shows the slugger pair, NoWeapon hides every pair, and no
        // keys leaves all six shown.
        foreach (string key in keys.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            PlayerPrefs.SetInt(key, 1);
        }
        Do("scene 1");
        foreach (string weapon in new[] { "handgun", "revolver", "knife", "dagger", "bat", "slugger" })
        {
            Assert.Equal(shown.Contains(weapon), Shown(weapon + " 1"));
            Assert.Equal(shown.Contains(weapon), Shown(weapon + " 2"));
        }
    }

    [Theory]
    [InlineData("HandGun", 350, "handgun")]
    [InlineData("Revolver", 450, "revolver")]
    [InlineData("Bat", 150, "bat")]
    [InlineData("ChainBat", 250, "chain bat")]
    [InlineData("Knife", 80, "knife")]
    [InlineData("Dagger", 120, "dagger")]
    public void ShopSellsEachWeaponForItsPrice(string weapon, int price, string held)
    {
        string[] weapons = { "handgun", "revolver", "bat", "chain bat", "knife", "dagger" };
        // One coin short: the purchase shows the coin error and leaves the coins unchanged.
        PlayerPrefs.SetInt("CoinPref", price - 1);
        Do("scene 1", "click Shop Button", "click Close");
        Assert.False(Shown("Store"));
        Do("click Shop Button", "click Buy " + weapon);
        Assert.True(Shown("CoinError"));
        Assert.Equal(price - 1, PlayerPrefs.GetInt("CoinPref"));
        Do("click CoinClose");
        Assert.False(Shown("CoinError"));
        PlayerPrefs.SetInt("CoinPref", price);
        // Every held weapon is activated first, so the check after the purchase shows that buying
        // hides the others.
        foreach (string name in weapons)
        {
            Do("activate " + name);
        }
        // Paying the exact price leaves 0 coins.
        Do("click Buy " + weapon);
        Assert.Equal(0, PlayerPrefs.GetInt("CoinPref"));
        foreach (string name in weapons)
        {
            Assert.Equal(name == held, Shown(name));
        }
        Assert.False(Get<Button>("Shop Button").enabled || Get<Image>("Shop Button").enabled);
        // The store closes within a second while the fade shows, and the fade is gone a second
        // later.
        Do("wait 1");
        Assert.False(Shown("Store"));
        Assert.True(Shown("Fade"));
        Do("wait 1");
        Assert.False(Shown("Fade"));
    }

    [Fact]
    public void ShownFightersCarryARevolverCopyOnlyWhileTheRevolverIsOut()
    {
        PlayerPrefs.SetInt("SelectedPlayer", 2);
        // Law is fighter 2. His revolver copy, activated on its own, is turned off within 0.04 s;
        // once the main revolver is out his copy shows, while king's own flag stays off.
        Do("scene 1", "activate law revolver", "wait 0.04");
        Assert.False(Host.Named("law revolver").activeSelf);
        Do("activate revolver", "wait 0.04");
        Assert.True(Shown("law revolver"));
        Assert.False(Host.Named("king revolver").activeSelf);
    }

    [Fact]
    public void CarouselStepsThroughItemsAndBack()
    {
        // Starting from item 0, Right, Right, Left ends on item 1; three more Right clicks reach
        // item 4, where the Right button is hidden.
        Do("scene 1", "click Right", "click Right", "click Left");
        Assert.True(Shown("item 1"));
        Assert.False(Shown("item 2"));
        Do("click Right", "click Right", "click Right");
        Assert.False(Shown("Right"));
        Do("click Left");
        Assert.False(Shown("item 4"));
        Do("click Right");
        Assert.True(Shown("item 4"));
        Do("click Left", "click Left", "click Left", "click Left", "click Left");
        Assert.False(Shown("Left") || Shown("item 0"));
        Do("click Right");
        Assert.True(Shown("Left") && Shown("item 0"));
    }

    [Fact]
    public void BossEntranceSwapsTheHealthBarsAndClosesItsPictures()
    {
        // Within 0.1 s of the boss appearing, the boss bar, image, pulse, entrance bar and second
        // background show, and the enemy bar and first background hide.
        Do("scene 1", "activate Boss", "wait 0.1");
        Assert.True(Shown("Boss Health") && Shown("Boss Image") && Shown("Pulse") && Shown("Entrance Bar") && Shown("Second Bg"));
        Assert.False(Shown("Enemy Health") || Shown("First Bg"));
        // After 4 s the entrance bar is full and hidden; after 4 s more the boss image is hidden
        // and the pulse image is disabled.
        Do("wait 4");
        Assert.Equal(1, Get<Slider>("Entrance Bar").value);
        Assert.False(Shown("Entrance Bar"));
        Do("wait 4");
        Assert.False(Shown("Boss Image") || Get<Image>("Pulse").enabled);
    }

    [Fact]
    public void WinningShowsYouWonAndUnlocksTheNextLevel()
    {
        // Winning level 3 shows "You Won" and saves 1 under the next level's number, "4".
        Do("scene 3", "activate Win");
        Assert.True(Shown("You Won"));
        Assert.Equal(1, PlayerPrefs.GetInt("4"));
    }
}
