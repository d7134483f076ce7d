/*
 * Rides the first map by typed command lines and checks grinding, vert airs over the quarter
 * pipe's coping, the drop-in, spin challenges and the S-C-O-O-T mode. It looks at sounds,
 * positions, the drawn text and the PlayerPrefs that a run leaves. Most rides start from the menu
 * with ten frames and Play Map, and axis lines give the stick input. The S-C-O-O-T tests first
 * move the menu's mode choice with one click, and SpotTricks holds the five inputs that land each
 * spot's tricks, used in turn.
 */
using UnityEngine;
using Xunit;

public class GrindTests : GameTest
{
    /// <summary>
    /// This is the same point as ModeNext in MenuTests, where one click turns the mode choice from
    /// Classic to S-C-O-O-T.
    /// </summary>
    const string Scoot = "clickat 582 594";
    // From the menu: ride the line of the park to the quarter pipe's coping, crouched (Space) for a vert air.
    static readonly string[] ToTheCoping = { "frames 10", "click Play Map", "frames 5", "axis 0 1 320" };

    // The five tricks of each S-C-O-O-T spot, from a standstill there: a 180 off the kicker, a 360 and a Flip in a vert
    // air, a grind (a charged jump onto the rail), a 180 hop and the grind it lands back on, a 540 in a vert air.
    static readonly string[][] SpotTricks = {
        new[] { "axis 0 1 120", "axis 1 0 40", "frames 40" },
        new[] { "axis 0 1 320", "key Space 20", "axis 1 0 50", "frames 60" },
        new[] { "axis 0 1 320", "key Space 20", "key Y 1", "frames 140" },
        new[] { "axis 0 1 204", "key Space 20", "frames 55", "key Space 1", "axis 1 0 16", "frames 80" },
        new[] { "axis 0 1 320", "key Space 20", "axis 1 0 80", "frames 40" } };

    /// <summary>
    /// The slide sound lives on the rider's Sounds child, not on the rider itself.
    /// </summary>
    static SoundScript Sounds { get { return Player.transform.Find("Sounds").GetComponent<SoundScript>(); } }

    [Fact]
    public void RidingOntoTheRailGrindsItToItsEnd()
    {
        // Forward input for 260 frames reaches the rail. The slide sound plays, the balance meter
        // exists and the rider sits about 1.05 high.
        Run("frames 10", "click Play Map", "frames 5", "axis 0 1 260");
        Assert.True(Sounds.SlideSound.isPlaying);
        Assert.True(GameObject.Find("BalanceMeter") != null);
        Assert.Equal(1.05f, Player.transform.position.y, 1);
        // Pausing must stop the slide sound. After Resume, it must stay stopped once the rider has
        // left the rail past z 32.
        Run("key Escape", "frames 1");
        Assert.False(Sounds.SlideSound.isPlaying);
        Run("click Resume", "frames 60");
        Assert.False(Sounds.SlideSound.isPlaying);
        Assert.True(Player.transform.position.z > 32);
    }

    [Fact]
    public void CrouchingAtTheCopingGoesVertAndBackDown()
    {
        Run(ToTheCoping);
        // Crouching at the coping switches the rigidbody to kinematic, so the vert air follows a
        // set path rather than physics.
        Run("key Space 20");
        Assert.True(Player.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Player.transform.position.y > 3);
        Run("frames 40");
        Assert.True(Player.transform.position.y > 6);
        Run("frames 60");
        // About 100 frames after the crouch, the rider is back below 4 and faces back down the
        // ramp, toward -z.
        Assert.True(Player.transform.position.y < 4 && Player.transform.forward.z < 0);
    }

    [Fact]
    public void FlyingOutOverTheCopingMeetsTheTranny()
    {
        Run(ToTheCoping);
        // Without a crouch, the rider flies out over the coping and the Transition text is drawn.
        Run("frames 40");
        Assert.True(Shows("Transition"));
    }

    [Fact]
    public void OverTheTrannyTheDropInTakesTheRiderDownTheBackRamp()
    {
        Run(ToTheCoping);
        // After the drop-in, the rider is grounded past z 47, facing almost exactly +z.
        Run("frames 120");
        Assert.True(Player.Grounded && Player.transform.position.z > 47 && Player.transform.forward.z > 0.99f);
        // 9000 frames run out the session. The results are drawn as one string, with a blank line
        // between values.
        Run("frames 9000");
        Assert.True(Shows("Times fallen down") && Drawn("0\r\n\r\n321\r\n\r\n1\r\n\r\n0") != null);
    }

    [Fact]
    public void ASpinOfFiveHundredFortyCompletesTheSpinChallenge()
    {
        Run(ToTheCoping);
        // Turning during a vert air spins the rider. These inputs give 540 degrees, which
        // completes the spin challenge and stores Chal2 as 1.
        Run("key Space 20", "axis 1 0 80", "frames 40");
        Assert.True(Shows("Challenge Completed!\r\nLand a 540 degree spin\r\n+2000 XP!"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Chal2"));
        // Ends the run and opens the challenge board. With Chal2 at 1, the next spin asked is 720,
        // and the 2000 XP is part of the 2310 stored as AccPoints.
        Run("frames 9000", "click Continue", "frames 300", "click Back to menu", "frames 5", "click More..", "click Challenges", "frames 1");
        Assert.True(Shows("Land a 720 degree spin") && Shows("Challenges Completed 1/25"));
        Assert.Equal(2310, PlayerPrefs.GetInt("AccPoints"));
    }

    [Fact]
    public void ScootLandsTheAskedTrickThenEndsOnFiveLetters()
    {
        Run("frames 10", Scoot, "click Play Map", "frames 5");
        // The first trick asked at spot 1 is a 180.
        Assert.True(Shows("Trick To Do: \r\n180 "));
        // These are the inputs of SpotTricks[0], which land the 180 and move on to trick 2 of 5.
        Run("axis 0 1 120", "axis 1 0 40", "frames 40");
        Assert.True(Shows("Trick Landed!") && Shows("Trick 2/5"));
        Run("click Next");
        // The asserts expect these five passes to miss the asked trick each time. That spells five
        // letters and ends the game with only the first trick counted.
        for (int i = 0; i < 5; i++) Run("key Space 20", "key Alpha1 60", "frames 200");
        Assert.True(Shows("Game Over..") && Shows("Completed 1/20 Tricks") && Shows("You beat your own S-K-A-T-E score!"));
        // The best S-C-O-O-T result for the map is kept as the number of tricks landed.
        Assert.Equal(1, PlayerPrefs.GetInt("SkateScoreMap1"));
        Run("click Continue", "frames 300");
        Assert.True(Shows("XP earned: 200"));
        Run("click Back to menu", "frames 5");
        Assert.True(Shows("S-C-O-O-T 1/20"));
    }

    [Fact]
    public void ScootIsWonWhenAllTwentyTricksAreLanded()
    {
        Run("frames 10", Scoot, "click Play Map", "frames 5");
        // i % 5 walks through the five spot inputs four times, giving the 20 tricks. Next is
        // clicked between tricks, not before the first.
        for (int i = 0; i < 20; i++)
        {
            if (i > 0) Run("click Next");
            // A short backward input before each trick's sequence.
            Run("axis 0 -1 30");
            Run(SpotTricks[i % 5]);
        }
        Assert.True(Shows("Congratulations! You won!") && Shows("Completed 20/20 Tricks"));
        Assert.Equal(20, PlayerPrefs.GetInt("SkateScoreMap1"));
    }

    [Fact]
    public void ScootKeepsTheBetterRecord()
    {
        // A record of 5 is stored before start. Saving this run's zero-trick result must keep the
        // 5, and working out the winnings must add no AccPoints.
        Restart(() => PlayerPrefs.SetInt("SkateScoreMap1", 5));
        Run(Scoot, "click Play Map", "frames 5");
        Find<MenuToMap>("MenuToMapPfb(Clone)").SkateRecord();
        Assert.Equal(5, PlayerPrefs.GetInt("SkateScoreMap1"));
        Find<MenuToMap>("MenuToMapPfb(Clone)").CalculateWinningsEtc();
        Assert.Equal(0, PlayerPrefs.GetInt("AccPoints"));
    }

    [Fact]
    public void TheTrickToDoJoinsItsLines()
    {
        Run("frames 10", Scoot, "click Play Map", "frames 5");
        // Replaces the first trick's lines. The expected text shows that the empty line is dropped
        // and the others are joined with line breaks.
        GameObject.Find("Spot1").GetComponent<SKATEScript>().AllTricks[0] = new[] { "360 ", "", "Flip " };
        Find<MenuToMap>("MenuToMapPfb(Clone)").LoadSkateTrickText();
        Run("frames 1");
        Assert.True(Shows("Trick To Do: \r\n360 \r\nFlip "));
    }

    [Fact]
    public void ChallengesStepUpTheirThresholds()
    {
        Run("frames 10", "click Play Map", "frames 5");
        MenuToMap toMap = Find<MenuToMap>("MenuToMapPfb(Clone)");
        // The coroutine is fed directly twice. After the first run, Chal0 and Chal4 reach 1 while
        // Chal1 stays 0. The second run, with the second argument at 0, must leave both at 1.
        toMap.StartCoroutine(toMap.ChallengeTry(6, 4, 0, 0, 1001));
        Run("frames 200");
        Assert.Equal(1f, PlayerPrefs.GetFloat("Chal0"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("Chal1"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Chal4"));
        toMap.StartCoroutine(toMap.ChallengeTry(6, 0, 0, 0, 1001));
        Run("frames 200");
        Assert.Equal(1f, PlayerPrefs.GetFloat("Chal0"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Chal4"));
    }

    [Fact]
    public void ALandingWithNoPointsCompletesNoCombo()
    {
        // The asserts expect this ride to bring Chal4 to 1, and a later jump that lands with no
        // points must not raise it.
        Run("frames 10", "click Play Map", "frames 5", "key R 1", "axis 0.3 0 150", "axis 0.3 1 100", "axis 0.3 -1 60", "axis 0.3 1 120", "frames 120");
        Assert.Equal(1f, PlayerPrefs.GetFloat("Chal4"));
        Run("key Space 10", "frames 100");
        Assert.Equal(1f, PlayerPrefs.GetFloat("Chal4"));
    }
}
