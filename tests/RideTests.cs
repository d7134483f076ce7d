/*
 * Drives the game through script strings passed to Run, then checks the player, the drawn
 * interface, PlayerPrefs and scene state. Tests that need saved records, XP, skills or camera
 * settings call Restart with a callback that seeds PlayerPrefs before the map loads. Run calls add
 * up within a test, so later steps carry on from where earlier ones stopped. The asserts between
 * them can therefore observe mid-ride states, such as being airborne or crashed.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RideTests : GameTest
{
    // From the menu: ride to the kicker, turn half a spin in the air and land fakie.
    static readonly string[] Kicker180 = { "frames 10", "click Play Map", "frames 5", "axis 0 1 120", "axis 1 0 40", "frames 40" };
    /// <summary>
    /// Reached by screen position rather than by a label, and clicked twice from the menu to enter
    /// the mode tested in FreeRideHasNoTimerAndNoAdBreak.
    /// </summary>
    const string FreeRide = "clickat 582 594";

    /// <summary>
    /// Reads a non-public float instance field of the static Player through reflection, for values
    /// PlayerScript does not expose. A misspelt name makes GetField return null and the call throw,
    /// and a field of another type fails the cast.
    /// </summary>
    static float Private(string field)
    {
        return (float)typeof(PlayerScript).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Player);
    }

    [Fact]
    public void ASpinInTheAirScoresWhenLanded()
    {
        // After 120 frames of forward axis, 30 frames of sideways axis leave the rider in the air
        // mid-spin, where the 180 text and its 100 points already show.
        Run("frames 10", "click Play Map", "frames 5", "axis 0 1 120", "axis 1 0 30");
        Assert.False(Player.Grounded);
        Assert.True(Shows("180 ") && Shows("100"));
        // After landing, the 100 appears as a drawn element and the model yaw reads 180, compared
        // to one decimal place.
        Run("frames 50");
        Assert.True(Player.Grounded && Player.Model.gameObject.activeSelf);
        Assert.NotNull(Drawn("100"));
        Assert.Equal(180f, Player.Model.localEulerAngles.y, 1);
    }

    [Fact]
    public void ATrickKeyHeldInTheAirLandsWithTheTricksPoints()
    {
        // Holding Alpha1 for 40 frames in the air shows a Double Trick chain, and landing it
        // yields 200 points.
        Run("frames 10", "click Play Map", "frames 5", "axis 0 1 120", "frames 10", "key Alpha1 40");
        Assert.True(Shows("Double Trick 0"));
        Run("frames 60");
        Assert.True(Player.Grounded && Player.Model.gameObject.activeSelf);
        Assert.NotNull(Drawn("200"));
    }

    [Fact]
    public void SpaceChargesAndJumps()
    {
        // After 20 frames of Space the upward velocity exceeds 4, and JumpCharge reads 1 once the
        // rider has left the ground.
        Run("frames 10", "click Play Map", "frames 20", "key Space 20");
        Assert.True(Player.GetComponent<Rigidbody>().velocity.y > 4);
        Run("frames 10");
        Assert.False(Player.Grounded);
        Assert.Equal(1f, Player.JumpCharge);
    }

    [Fact]
    public void AnUnfinishedFlipFallsAndTheRiderGoesOn()
    {
        // Pressing Y for one frame, 25 frames into the ride, starts a flip that does not finish;
        // the crash swaps the model for a ragdoll clone, and 100 frames later the ragdoll is gone
        // and the model is back.
        Run("frames 10", "click Play Map", "frames 5", "axis 0 1 120", "frames 25", "key Y 1", "frames 40");
        Assert.NotNull(GameObject.Find("RagDollPfb(Clone)"));
        Assert.False(Player.Model.gameObject.activeSelf);
        Run("frames 100");
        Assert.Null(GameObject.Find("RagDollPfb(Clone)"));
        Assert.True(Player.Model.gameObject.activeSelf);
    }

    [Fact]
    public void AClassicRunEndsWithScoreRecordAndXP()
    {
        // Letting 9000 frames pass after the 100-point kicker ends the classic run, stores 100 as
        // HighScoreMap1 and converts it to 50 XP added to AccPoints.
        Run(Kicker180);
        Run("frames 9000");
        Assert.True(Shows("You scored 100 points!") && Shows("Thats a new record!"));
        Assert.Equal(100, PlayerPrefs.GetInt("HighScoreMap1"));
        Run("click Continue", "frames 300");
        Assert.True(Shows("XP earned: 50"));
        Run("click Back to menu", "frames 5");
        Assert.True(Shows("Highscore: 100"));
        Assert.Equal(50, PlayerPrefs.GetInt("AccPoints"));
    }

    [Fact]
    public void AnOldRecordStandsAndNoPointsMeanNoXP()
    {
        // A stored record of 500 is seeded before the menu loads; riding with no tricks scores 0,
        // so the record stands and AccPoints keeps the value read before the run.
        Restart(() => PlayerPrefs.SetInt("HighScoreMap1", 500));
        int xp = PlayerPrefs.GetInt("AccPoints");
        Run("click Play Map", "frames 9010");
        Assert.True(Shows("Your record is 500"));
        Assert.Equal(500, PlayerPrefs.GetInt("HighScoreMap1"));
        Run("click Continue", "frames 300");
        Assert.True(Shows("XP earned: 0"));
        Assert.Equal(xp, PlayerPrefs.GetInt("AccPoints"));
    }

    [Fact]
    public void WinningsAreDoubledWithoutAdsAndLevelUp()
    {
        // With AdsRemoved set, the same 100-point run earns 100 XP instead of 50, and 13950 + 100
        // = 14050 reaches level 2.
        Restart(() => { PlayerPrefs.SetInt("AdsRemoved", 1); PlayerPrefs.SetInt("AccPoints", 13950); });
        Run(Kicker180);
        Run("frames 9000", "click Continue", "frames 400");
        Assert.True(Shows("XP earned: 100") && Shows("You leveled up!") && Shows("Level 2"));
        Assert.Equal(14050, PlayerPrefs.GetInt("AccPoints"));
    }

    [Fact]
    public void DoubleXPShowsTheAdErrorAsNoAdIsReady()
    {
        // With no ad ready, Double XP shows the error dialog; after Okay the dialog is gone and
        // Back to menu is enabled again.
        Run("frames 10", "click Play Map", "frames 9020", "click Continue", "frames 300", "click Double XP", "frames 2");
        Assert.True(Shows("Error. Ad failed."));
        Run("click Okay", "frames 1");
        Assert.False(Shows("Error"));
        Assert.True(Drawn("Back to menu").Enabled);
    }

    [Fact]
    public void FreeRideHasNoTimerAndNoAdBreak()
    {
        Run("frames 10", FreeRide, FreeRide);
        // Skip(1) drops the leading frames 10 step, since that wait already came before the
        // free-ride clicks.
        Run(Kicker180.Skip(1).ToArray());
        Assert.NotNull(Drawn("100"));
        // Around the frame count that ends a classic run, a jump and a held trick crash the rider;
        // no end screen or ad break follows, and the first drawn label carries no text.
        Run("frames 8600", "key Space 20", "key Alpha1 60");
        Assert.NotNull(GameObject.Find("RagDollPfb(Clone)"));
        Run("frames 100");
        Assert.False(Shows("Ad Break!") || Shows("You scored"));
        Assert.Equal("", EngineHost.Drawn.First(r => r.Kind == "Label").Text);
    }

    [Fact]
    public void ThePauseMenuStopsTheGame()
    {
        // Escape sets timeScale to 0 until Resume restores 1; Set RP confirmed with Yes moves
        // SpawnPos past z of -19, and confirming Quit loads build index 0.
        Run("frames 10", "click Play Map", "frames 5", "axis 0 1 30", "key Escape", "frames 1");
        Assert.Equal(0f, Time.timeScale);
        Run("click Show Trick List", "frames 1");
        Assert.NotNull(Drawn("TrickList"));
        Run("click Back", "click Set RP", "click Yes");
        Assert.True(GameObject.Find("SpawnPos").transform.position.z > -19);
        Run("key Escape", "frames 1", "click Quit", "frames 1");
        Assert.True(Shows("Are you sure you want to exit the game?"));
        Run("click No", "click Resume");
        Assert.Equal(1f, Time.timeScale);
        Run("key Escape", "frames 1", "click Quit", "click Yes", "frames 5");
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheCameraFollowsTheSavedChoice()
    {
        // In third person, CamDistance sets SmoothFollow.distance; in first person, the camera is
        // parented to EyeTransform and the model's Head is hidden.
        Restart(() => { PlayerPrefs.SetInt("IsCamFirstPerson", 0); PlayerPrefs.SetFloat("CamDistance", 4); });
        Run("click Play Map", "frames 5");
        Assert.Equal(4f, Camera.main.GetComponent<SmoothFollow>().distance);
        Restart(() => PlayerPrefs.SetInt("IsCamFirstPerson", 1));
        Run("click Play Map", "frames 5");
        Assert.Equal(Player.EyeTransform, Camera.main.transform.parent);
        Assert.False(Player.Model.Find("Head").gameObject.activeSelf);
    }

    [Fact]
    public void SkillsRaiseTheRidersPowers()
    {
        // Skill slots 0 and 4 are seeded at level 5 before the map loads, and three private fields
        // are read through Private after 5 frames.
        Restart(() => { PlayerPrefs.SetInt("Skills0", 5); PlayerPrefs.SetInt("Skills4", 5); });
        Run("click Play Map", "frames 5");
        Assert.Equal(340f, Private("JumpPower"));
        Assert.Equal(22.5f, Private("TopSpeed"));
        Assert.Equal(350f, Private("SpinSpeed"));
    }

    [Fact]
    public void PointsAddUpInClassicAndStandAloneInFreeRide()
    {
        Run("frames 10", "click Play Map", "frames 5");
        MenuToMap toMap = Find<MenuToMap>("MenuToMapPfb(Clone)");
        // In classic mode, points of 300 and then 200 show a total of 500, so the second argument
        // does not multiply the shown total. After GameMode is set to 2, the next 200 shows alone.
        toMap.AddPoints(300, 2);
        toMap.AddPoints(200, 1);
        Run("frames 1");
        Assert.NotNull(Drawn("500"));
        toMap.GameMode = 2;
        toMap.AddPoints(200, 1);
        Run("frames 1");
        Assert.NotNull(Drawn("200"));
    }

    [Fact]
    public void TrickNamesChainAndDouble()
    {
        Run("frames 10", "click Play Map", "frames 5");
        // Index 0 chains Barspin after Tailwhip, and the same name at indexes 1 and 2 collapses
        // into Triple. GetStringForDouble(3) returns Quadruple with a trailing space.
        Player.ShowTrickName("Tailwhip");
        Player.ChangeTrickName(0, "Barspin");
        Run("frames 1");
        Assert.NotNull(Drawn("Tailwhip to Barspin"));
        Player.ChangeTrickName(1, "Barspin");
        Player.ChangeTrickName(2, "Barspin");
        Run("frames 1");
        Assert.NotNull(Drawn("Tailwhip to Triple Barspin"));
        Assert.Equal("Quadruple ", Player.GetStringForDouble(3));
    }
}
