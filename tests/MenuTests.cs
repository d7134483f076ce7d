/*
 * Drives the main menu by typed commands and restarts, and checks both what it draws and what it
 * writes to PlayerPrefs. It covers level and map locks from accumulated points, the game mode
 * choice, rider and scooter customising, skills, challenges, options, the backup file and the
 * upgrade of older saves. Restart runs its lambda before starting the game again on the same data
 * folder, so whatever the lambda sets is what the menu loads. Controls without a usable label are
 * reached by clickat at fixed points.
 */
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// The first point steps the map choice, and the second steps the game mode choice.
    /// </summary>
    const string MapNext = "clickat 668 315", ModeNext = "clickat 582 594";

    [Fact]
    public void MenuStartsAndDrawsPlayMap()
    {
        Run("frames 10");
        // On a fresh data folder, the first map is playable and no score has been kept.
        Assert.True(Drawn("Play Map").Enabled);
        Assert.True(Shows("Highscore: 0") && Shows("Classic") && Shows("Level 1") && Shows("More.."));
    }

    [Fact]
    public void LevelFollowsTheAccumulatedPointsFormula()
    {
        // The level boundary lies between 13999 and 14000 accumulated points. At 14000 the menu
        // draws Level 2(+1) and the figure 22,000.
        Restart(() => PlayerPrefs.SetInt("AccPoints", 13999));
        Assert.NotNull(Drawn("Level 1"));
        Restart(() => PlayerPrefs.SetInt("AccPoints", 14000));
        Assert.NotNull(Drawn("Level 2(+1)"));
        Assert.NotNull(Drawn("22,000"));
    }

    [Fact]
    public void MapsStayLockedUntilTheirLevel()
    {
        // The second map is locked below level 3, so Play Map is disabled. 36000 points unlock it,
        // and its own highscore starts at 0.
        Run("frames 10", MapNext, "frames 1");
        Assert.True(Shows("Unlocked at level 3"));
        Assert.False(Drawn("Play Map").Enabled);
        Restart(() => PlayerPrefs.SetInt("AccPoints", 36000));
        Run(MapNext, "frames 1");
        Assert.True(Drawn("Play Map").Enabled);
        Assert.True(Shows("Highscore: 0"));
    }

    [Fact]
    public void GameModeChoiceShowsItsScoreLineAndExplanation()
    {
        // The S-C-O-O-T line shows the stored SkateScoreMap1 out of 20. Free Ride, one more step
        // on, shows no highscore.
        Restart(() => PlayerPrefs.SetInt("SkateScoreMap1", 3));
        Run(ModeNext, "frames 1");
        Assert.True(Shows("S-C-O-O-T 3/20"));
        // This click point opens the mode's explanation, which Okay closes.
        Run("clickat 380 600", "frames 1");
        Assert.True(Shows("Each fall gives you a letter"));
        Run("click Okay", ModeNext, "frames 1");
        Assert.True(Shows("Free Ride"));
        Assert.False(Shows("Highscore"));
    }

    [Fact]
    public void PlayMapSavesTheChoiceAndHandsItToTheMap()
    {
        // Two mode steps from Classic give mode 2. Play Map stores it as LastPlayedMode, loads
        // scene 1 and hands the same mode to MenuToMap.
        Run("frames 10", ModeNext, ModeNext, "click Play Map", "frames 1");
        Assert.Equal(2, PlayerPrefs.GetInt("LastPlayedMode"));
        Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        MenuToMap toMap = Find<MenuToMap>("MenuToMapPfb(Clone)");
        Assert.Equal(2, toMap.GameMode);
        // The range [..8] takes the first eight item names, and the sixth of them is empty.
        Assert.Equal(new[] { "Cap", "Chest-Tee", "Jeans", "Sneakers", "No-Pads", "", "ScootBody_Classic", "ScootSteer_Classic" }, toMap.ItemNamesEnabled[..8]);
    }

    [Fact]
    public void CustomizeRiderAcceptIsKeptAcrossARestart()
    {
        // After Accept, CustomSetup and the colours are stored. Colours are stored as
        // Color.ToString text with three decimals, and the chosen hat is drawn again after a
        // restart.
        Run("frames 10", "click More..", "click Customize Rider", "click Skin3", "click >", "clickat 600 237", "clickat 300 400", "click Accept", "click Accept");
        Assert.Equal("10000", PlayerPrefs.GetString("CustomSetup"));
        Assert.Equal("RGBA(1.000, 0.500, 0.000, 1.000)", PlayerPrefs.GetString("HatCol"));
        Assert.Equal("RGBA(0.800, 0.600, 0.450, 1.000)", PlayerPrefs.GetString("SkinCol"));
        Restart();
        Run("click More..", "click Customize Rider", "frames 1");
        Assert.True(Shows("Hat 2"));
    }

    [Fact]
    public void CustomizeRiderCancelRestoresTheSavedChoice()
    {
        // Cancel brings back Hat 1 and writes nothing, so CustomSetup reads as GetString's default
        // of "".
        Run("frames 10", "click More..", "click Customize Rider", "click >", "click Cancel", "click Customize Rider", "frames 1");
        Assert.True(Shows("Hat 1"));
        Assert.Equal("", PlayerPrefs.GetString("CustomSetup"));
    }

    [Fact]
    public void ScooterPartsAndColorsAreSaved()
    {
        // One step in the parts list stores body 1 as soon as Back is clicked.
        Run("frames 10", "click More..", "click Customize Scooter", "click Scooter Parts", "click >", "click Back");
        Assert.Equal(1, PlayerPrefs.GetInt("PartsBody"));
        // Accept with no colour clicked keeps the pegs white, while the wheels take the colour
        // under 300, 400.
        Run("click Scooter Colors", "click Pegs", "click Accept", "click Wheels", "clickat 300 400", "click Accept");
        Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000)", PlayerPrefs.GetString("PegsCol"));
        Assert.Equal("RGBA(1.000, 0.500, 0.000, 1.000)", PlayerPrefs.GetString("WheelCol"));
    }

    [Fact]
    public void SkillPointsAreSpentUpToFiveAndSaved()
    {
        // 204000 points give six free skill points. The menu's Not Now click comes first.
        Restart(() => PlayerPrefs.SetInt("AccPoints", 204000));
        Run("click Not Now", "click More..", "click Rider Skills (6)");
        // Jump takes five points and is capped there, so the sixth click lands on Vert Air.
        for (int i = 0; i < 6; i++) Run("click +");
        Assert.True(Shows("Free Skill Points: 0") && Shows("Jump 5/5") && Shows("Vert Air 1/5"));
        Run("click Accept", "frames 1");
        Assert.Equal(5, PlayerPrefs.GetInt("Skills0"));
        Assert.NotNull(Drawn("Rider Skills"));
    }

    [Fact]
    public void ChallengesBoardShowsTheSavedProgress()
    {
        // The completed count adds up the stored progress: Chal0 5 plus Chal2 2 gives 7/25. With
        // Chal2 at 2 the next spin is 900, one step past the 720 it asks for at 1.
        Restart(() => { PlayerPrefs.SetFloat("Chal0", 5); PlayerPrefs.SetFloat("Chal2", 2); });
        Run("click More..", "click Challenges", "frames 1");
        Assert.True(Shows("Challenges Completed 7/25") && Shows("Challenge Completed") && Shows("Land a 900 degree spin"));
    }

    [Fact]
    public void TrickAndGrindListsGoBack()
    {
        Run("frames 10", "click More..", "click Trick List", "frames 1");
        Assert.NotNull(Drawn("TrickList"));
        Run("click Grind List", "frames 1");
        Assert.NotNull(Drawn("GrindList"));
        Run("click Back", "frames 1");
        Assert.NotNull(Drawn("Customize Rider"));
    }

    [Fact]
    public void OptionsAreSaved()
    {
        // Disabled mutes the game, so Mute becomes 1 and the menu's audio volume 0. Press Down
        // stores ToFlyOut 1, and High stores GraphicsQuality 1 and sets quality level 4.
        Run("frames 10", "click More..", "click Options", "click Disabled", "click Press Down", "click Accept", "click Graphics Options", "click High");
        Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
        Assert.Equal(0f, Find<AudioSource>("Main Camera").volume);
        Assert.Equal(1, PlayerPrefs.GetInt("ToFlyOut"));
        Assert.Equal(1, PlayerPrefs.GetInt("GraphicsQuality"));
        Assert.Equal(4, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void CameraOptionsMoveTheCameraAndAreSaved()
    {
        // The slider drag sets SmoothFollow's distance to 5. Since SmoothFollow keeps that
        // distance only in the horizontal plane, the test measures x and z from CamPos after 30
        // frames. Accept stores 5, and Reset To Default stores 2.9.
        Run("frames 10", "click More..", "click Options", "click Camera Options", "click First Person");
        Assert.Equal(1, PlayerPrefs.GetInt("IsCamFirstPerson"));
        Run("click Third Person", "click Third Person Camera Options", "drag 130 360 530 360 5");
        Assert.Equal(5f, Find<SmoothFollow>("Main Camera").distance);
        Run("frames 30");
        Vector3 behind = Camera.main.transform.position - GameObject.Find("CamPos").transform.position;
        Assert.Equal(5f, new Vector2(behind.x, behind.z).magnitude, 2);
        Run("click Accept");
        Assert.Equal(5f, PlayerPrefs.GetFloat("CamDistance"));
        Run("click Third Person Camera Options", "click Reset To Default");
        Assert.Equal(2.9f, PlayerPrefs.GetFloat("CamDistance"));
    }

    [Fact]
    public void GuiOptionsMoveAControlAndPickItsColour()
    {
        // Moving a control stores its new position as the first field of GUIPositions, and the >
        // click stores GUIColor 1.
        Run("frames 10", "click More..", "click Options", "click GUI Options", "click >", "click Move GUI Objects", "drag 100 500 300 500 10", "key Escape", "frames 1", "click Save And Exit");
        Assert.StartsWith("0.17625,", PlayerPrefs.GetString("GUIPositions"));
        Assert.Equal(1, PlayerPrefs.GetInt("GUIColor"));
    }

    [Fact]
    public void EscapeBacksOutAndExitGameEndsTheHost()
    {
        // Escape backs out one menu at a time. The Cancel click closes what two Escapes from the
        // More.. menu brought up.
        Run("frames 10", "click More..", "click Options", "key Escape", "frames 1");
        Assert.NotNull(Drawn("Customize Rider"));
        Run("key Escape", "key Escape", "click Cancel");
        Assert.True(Drawn("Play Map").Enabled);
        Run("key Escape", "frames 1", ModeNext, "clickat 380 600", "frames 1");
        Assert.NotNull(Drawn("Classic"));
        // Command returns false once Exit Game asks the host to quit.
        Assert.False(Game.Command("click Exit Game", TextWriter.Null));
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void BackupBringsProgressBackWhenPrefsAreLost()
    {
        // The first restart writes the backup file. Once every pref is deleted, the second restart
        // must restore the points and challenges from it. 50000 points draw Level 3(+2), and Chal1
        // at 3 counts as 3/25.
        Restart(() => { PlayerPrefs.SetInt("AccPoints", 50000); PlayerPrefs.SetFloat("Chal1", 3); });
        Restart(() => PlayerPrefs.DeleteAll());
        Assert.Equal(50000, PlayerPrefs.GetInt("AccPoints"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("Chal1"));
        Assert.NotNull(Drawn("Level 3(+2)"));
        Run("click More..", "click Challenges", "frames 1");
        Assert.True(Shows("Challenges Completed 3/25"));
    }

    [Fact]
    public void AdsRemovedIsReadFromTheBackup()
    {
        // Writes a backup with only NoAds set, in the BinaryFormatter form the game reads at
        // start.
        SaveClass saved = new SaveClass();
        saved.NoAds = true;
        using (FileStream file = File.Create(Path.Combine(Data, "PlayerData.dat"))) new BinaryFormatter().Serialize(file, saved);
        Restart();
        Assert.Equal(1, PlayerPrefs.GetInt("AdsRemoved"));
        // With ads removed, the More Games button must not be drawn.
        Assert.False(Shows("More \r\nGames"));
    }

    [Fact]
    public void OlderSavesAreUpgraded()
    {
        // A save marked as version 148 is upgraded at start. HighScoreMap1 of 1201 becomes 1000,
        // CustomSetup "1000" becomes "10000", the version becomes 161, the GUI layout gets a last
        // pair of -0.02,0.38, and the backup file is written.
        Restart(() => { PlayerPrefs.SetInt("LastLoadedVersion", 148); PlayerPrefs.SetInt("HighScoreMap1", 1201); PlayerPrefs.SetString("CustomSetup", "1000"); });
        Assert.Equal(1000, PlayerPrefs.GetInt("HighScoreMap1"));
        Assert.Equal("10000", PlayerPrefs.GetString("CustomSetup"));
        Assert.Equal(161, PlayerPrefs.GetInt("LastLoadedVersion"));
        Assert.EndsWith("-0.02,0.38", PlayerPrefs.GetString("GUIPositions"));
        Assert.True(File.Exists(Path.Combine(Data, "PlayerData.dat")));
    }

    [Fact]
    public void ColourStringsAndGuiLayoutRoundTripInACommaLocale()
    {
        Run("frames 10");
        MenuScript menu = Find<MenuScript>("Main Camera");
        CultureInfo was = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so these round trips have to hold whatever the
        // current culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Color colour = new Color(0.25f, 0.5f, 0.75f, 1f);
            Assert.Equal(colour, menu.StringToColor(colour.ToString()));
            // Swaps the layout's last pair for 0.5,0.25, loads it, clears the pref and saves
            // again. The saved text must match exactly.
            string layout = PlayerPrefs.GetString("GUIPositions").Replace("0.02,0.38", "0.5,0.25");
            PlayerPrefs.SetString("GUIPositions", layout);
            menu.LoadGUI();
            PlayerPrefs.SetString("GUIPositions", "");
            menu.SaveGUI();
            Assert.Equal(layout, PlayerPrefs.GetString("GUIPositions"));
        }
        finally
        {
            // Restored in finally so that later tests, which never run in parallel, keep the
            // original culture.
            CultureInfo.CurrentCulture = was;
        }
    }
}
