/*
 * Runs one play session on a map scene, from spawning the player to the results and XP screens and
 * the return to scene 0. Start retextures the ramps for the level, spawns the player and camera,
 * reads saved XP progress and asks the ad object (whose menuToMap field is pointed back at this
 * component) to preload ads. GameMode picks the rules: 0 is a 150-second score run with persistent
 * challenges, 1 is a letter-based sequence of required tricks over four spots, and 2 is untimed
 * play with ad breaks after falls. AddPoints, TrickNameReleased, Fallen and ChallengeTry take in
 * trick results and falls, Update runs the clock and the Escape key, and OnGUI draws every overlay
 * and handles its buttons from shared flags such as TimeUp, ShowAd, QuitTo and ShowFreeModeAd. A
 * finished run goes through CalculateWinningsEtc, which stores XP in PlayerPrefs, then CountUpXP,
 * which animates it, and ShowExitScreen, which offers the way back to scene 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
[System.Serializable]
public class MenuToMap : MonoBehaviour
{
    /// <summary>
    /// The two ramp materials whose _MainTex Start swaps for a texture pair picked by
    /// WantedTextPack.
    /// </summary>
    public Material Ramp1Mat;
    public Material Ramp2Mat;
    /// <summary>
    /// Holds three pairs: pack n uses element 2n on Ramp1Mat and element 2n+1 on Ramp2Mat, so pack
    /// 1 uses elements 2 and 3.
    /// </summary>
    public Texture2D[] RampTextures = new Texture2D[6];

    public GameObject TrannyPfb;
    public Texture2D greytext;
    public Texture2D yeltext;
    public Texture2D blacktext;
    public Texture2D PauseText;
    /// <summary>
    /// Names of children of the model found at ModelName under the player; Start activates each
    /// one, skipping empty strings, and every non-empty name has to exist there.
    /// </summary>
    public string[] ItemNamesEnabled= new string[10];
    public GameObject PlayerPfb;
    public GameObject MainCamPfb;
    /// <summary>
    /// Set only when Start finds an object named SpawnPos. Until then Update and OnGUI return at
    /// once, so a scene without one gets no player, clock or HUD.
    /// </summary>
    bool RightPlace;
    bool ShowQuit;
    /// <summary>
    /// Seconds left in a GameMode 0 run; Update counts it down and InitializeThis puts it back to
    /// 150.
    /// </summary>
    public float TimeLeft = 150f;
    /// <summary>
    /// Clock text in mm:ss form, rebuilt by Update only when the whole second changes, and drawn in
    /// HUD slot 10.
    /// </summary>
    string TimeString;
    int PointsEarned;
    /// <summary>
    /// Marks the end of a run: AddPoints and Update ignore input while it is set, and OnGUI shows
    /// the results screen.
    /// </summary>
    bool TimeUp;
    Transform player;
    bool BeatRecord;
    /// <summary>
    /// Results message, built by Update for GameMode 0 and by SkateRecord for GameMode 1.
    /// </summary>
    string EndString;
    SoundScript Sounds;
    /// <summary>
    /// Pending confirmation: 0 means none, 1 quit to menu, 2 set the respawn point here, 3 go to
    /// the respawn point. Any nonzero value makes OnGUI show the Yes/No dialog.
    /// </summary>
    int QuitTo;
    /// <summary>
    /// ShowExitScreen greys out its buttons while Time.time is below this value.
    /// </summary>
    float EnableAtTime;
    int HighestTrick;
    int FallenDownTimes;
    int BestTrickLine;
    /// <summary>
    /// Object that carries NJAdScript. Start, Update, Fallen and the quit dialog test it before
    /// making ad calls.
    /// </summary>
    [HideInInspector] public GameObject Commercial;
    /// <summary>
    /// Set once an interstitial load has been requested; the quit-to-menu path only asks for an
    /// interstitial while it is set, and clears it afterwards.
    /// </summary>
    bool TriedToLoadAd;
    /// <summary>
    /// Once a results-screen Continue button sets this, OnGUI draws ShowExitScreen in place of the
    /// results.
    /// </summary>
    bool ShowAd;
    /// <summary>
    /// Set just before scene 0 is loaded; OnGUI then draws only the "Loading main menu..." cover.
    /// </summary>
    bool Exitting;


    /// <summary>
    /// Set by CountUpXP when the animated count passes a level threshold; LoadProgress clears it.
    /// ShowExitScreen then shows "You leveled up!".
    /// </summary>
    bool EarnedSkillPoint;
    /// <summary>
    /// Number of level thresholds, from 0 to 30, that AcumTotal has reached; LoadProgress works it
    /// out and CountUpXP raises it during the count-up.
    /// </summary>
    int HaveSkillPoints;
    /// <summary>
    /// Total XP across runs, read from and written to the PlayerPrefs key "AccPoints".
    /// </summary>
    int AcumTotal;
    /// <summary>
    /// Challenge captions; the "#" is replaced by the target value in force. The order is manual,
    /// slide/grind, spin, grab and combo, which is the order of the arguments of ChallengeTry.
    /// </summary>
    static string[] ChallengeTexts = new string[] { "Manual for # seconds", "Slide/Grind for # seconds", "Land a # degree spin", "Hold a grab for # seconds", "Land a combo of # points" };
    /// <summary>
    /// ChallengeVals[c][k] is the target for tier k of challenge c, with five tiers each; for
    /// example, tier 2 of the spin challenge is 900 degrees.
    /// </summary>
    static float[][] ChallengeVals = new float[][] { new float[] { 5, 10, 15, 20, 25 }, new float[] { 5, 10, 15, 20, 25 }, new float[] { 540, 720, 900, 1080, 1260 }, new float[] { 1, 1.3f, 1.6f, 1.9f, 2.2f }, new float[] { 1000, 1500, 2000, 2500, 3000 } };
    /// <summary>
    /// Completed tier count for each challenge, from 0 to 5; ChallengeTry raises it and saves it
    /// under the float keys "Chal0" to "Chal4".
    /// </summary>
    [HideInInspector] public int[] ChallengeBoard = new int[5];
    /// <summary>
    /// Caption of the challenge completed last, shown in the banner until ChallengeTime.
    /// </summary>
    string ChallengeCompleted;
    int ChallengePoints;
    /// <summary>
    /// Sum of challenge XP this run; CalculateWinningsEtc adds it to XPEarned and the GameMode 0
    /// results list it.
    /// </summary>
    int ChallengePointsAll;
    float ChallengeTime;
    /// <summary>
    /// Whole second at which TimeString was last rebuilt. Starting at 1000 makes the first
    /// countdown frame build the string.
    /// </summary>
    int LastSecTime = 1000;


    /// <summary>
    /// PointsEarned as text, refreshed only when points change, so OnGUI doesn't format the number
    /// every frame.
    /// </summary>
    string PointsEarnedText = "0";
    /// <summary>
    /// Build index treated as a custom map. On it Start skips ramp retexturing and starts
    /// CreateCostumMapScript.Playable, and GameMode 0 high scores aren't saved.
    /// </summary>
    static int LastLevel = 10;
    [HideInInspector] public int GameMode;

    /// <summary>
    /// Seconds played in GameMode 1 and 2. It times the fade of the letters after a fall and the
    /// free-play ad breaks.
    /// </summary>
    float TimePlayed;
    /// <summary>
    /// Ad break state: 0 means none, 1 means the player is frozen with the ad-break picture up, and
    /// 2 means the interstitial was requested and Continue is offered.
    /// </summary>
    int ShowFreeModeAd;

    GameObject SkateParent;
    /// <summary>
    /// Row of the current spot's SKATEScript.AllTricks; LoadSkateTrickText joins its first three
    /// entries into SkateCurrentTrickText.
    /// </summary>
    string[] SkateCurrentTrickArray = new string[5];
    string SkateCurrentTrickText;
    /// <summary>
    /// Current spot index, 0 to SkateMaxSpots.
    /// </summary>
    int SkateCurrentSpotInt;
    /// <summary>
    /// Current trick index at the spot, 0 to SkateMaxTricks; it reaches 5 only when the last trick
    /// of the last spot is landed.
    /// </summary>
    int SkateCurrentTrickInt;
    /// <summary>
    /// Size of the GameMode 1 trick window: exactly 0.3 draws the small "Trick To Do" hint, and 1
    /// draws the full "Trick Landed!" panel. Update also uses values below 0.8 to allow pausing.
    /// </summary>
    float SkateGUIShow = 0.3f;
    /// <summary>
    /// Trick names released since the last AddPoints or fall, joined with "\r\n" by
    /// TrickNameReleased.
    /// </summary>
    string LastTricksText = "";
    /// <summary>
    /// Falls in GameMode 1; each one lights one more letter red, and the fifth ends the run.
    /// </summary>
    int SkateLetters;
    /// <summary>
    /// These are the last indices, so a game has 4 spots of 5 tricks, or 20 tricks. That matches
    /// the "/20" texts and the score of spot*5 + trick.
    /// </summary>
    static int SkateMaxSpots = 3;
    static int SkateMaxTricks = 4;

    static float AdLoadAfter = 90;
    /// <summary>
    /// Seconds of free play before a fall triggers an ad break. The Continue button moves it to
    /// TimePlayed + 30, and because the field is static the new value outlives a scene load.
    /// </summary>
    static float AdShowAfter = 140;

    /// <summary>
    /// TimePlayed at the last fall; OnGUI fades the letter row for 3 seconds after it.
    /// </summary>
    float SkateLetterTime;

    /// <summary>
    /// Pause-menu image state: ShowTrickList shows a list image, and ShowGrindList picks the grind
    /// image over the trick image.
    /// </summary>
    bool ShowTrickList;
    bool ShowGrindList;

    public Texture2D TrickListText;
    public Texture2D GrindListText;

    /// <summary>
    /// Path under the player prefab to the model whose children ItemNamesEnabled switches on.
    /// </summary>
    static string ModelName = "SaltoObj/NewScooter2";

    /// <summary>
    /// Texture pack (0 to 2) for each build index. It has 10 entries, and Start reads it only when
    /// the level is not LastLevel (10).
    /// </summary>
    static int[] WantedTextPack = new int[] { 0, 2, 1, 0, 0, 1, 2, 1, 0, 0 };




    /// <summary>
    /// Screen-fraction positions and sizes for HUD items, handed by reference to the spawned
    /// PlayerScript. Here slot 10 holds the clock or trick hint and slot 11 holds the points.
    /// </summary>
    [HideInInspector] public Vector2[] GUIPositions = new Vector2[15];
    [HideInInspector] public Color GUIColor;
    [HideInInspector] public Vector2[] GUISizes = new Vector2[15];

    /// <summary>
    /// Set when a GameMode 0 run finishes on time-out; Update stops doing anything while it is set,
    /// and Start clears it.
    /// </summary>
    public bool DoneFlag;

    public GUISkin CustomSkin;
    /// <summary>
    /// When true, ad calls and the Double XP button are skipped, and CalculateWinningsEtc doubles
    /// XPEarned.
    /// </summary>
    public bool AdsRemoved;

    int XPEarned;
    /// <summary>
    /// AcumTotal before this award; the count-up starts from here and ends on XPWas + XPEarned.
    /// </summary>
    int XPWas;
    /// <summary>
    /// Value the XP bar shows, moved from XPWas toward AcumTotal by CountUpXP.
    /// </summary>
    int XPCount;
    int NextLevelXP;
    /// <summary>
    /// Seconds left of the level-up icon. While it is above zero, CountUpXP holds the count and
    /// ShowExitScreen greys out its buttons.
    /// </summary>
    float ShowLevelUpTime;
    public Texture2D LevelUpIcon;
    /// <summary>
    /// Set by a fully watched rewarded ad so that CountUpXP loads the menu after it finishes.
    /// </summary>
    bool ExitAfterCountUp;

    /// <summary>
    /// True once a rewarded ad was requested; "Back to menu" then skips the interstitial.
    /// </summary>
    bool ShownRewarded;
    /// <summary>
    /// False while a rewarded ad is pending, which disables every exit-screen button drawn after
    /// the check; the failure and skip handlers set it back.
    /// </summary>
    bool RewardedAdEnabled = true;
    bool WatchedAllRewarded;
    /// <summary>
    /// A non-empty value greys out the exit screen and shows an error box, until Okay clears it.
    /// </summary>
    string RewardErrorMessage = "";

    public Texture2D AdBreakTexture;
    public Texture2D RewAdIcon;
    public virtual IEnumerator Start()
    {

        // Waits one frame before the setup, so the setup runs after the scene objects have had
        // their own Start calls.
        yield return null;
        DoneFlag = false;
        // The build index picks the texture pack, marks the custom map and forms the PlayerPrefs
        // score keys.
        int level = SceneManager.GetActiveScene().buildIndex;
        // The custom map keeps its own ramp textures, and WantedTextPack has no entry at its
        // index.
        if(level != LastLevel)
        {
            switch(WantedTextPack[level])
            {
                case 0:
                    Ramp1Mat.SetTexture("_MainTex", RampTextures[0]);
                    Ramp2Mat.SetTexture("_MainTex", RampTextures[1]);
                    break;
                case 1:
                    Ramp1Mat.SetTexture("_MainTex", RampTextures[2]);
                    Ramp2Mat.SetTexture("_MainTex", RampTextures[3]);
                    break;
                case 2:
                    Ramp1Mat.SetTexture("_MainTex", RampTextures[4]);
                    Ramp2Mat.SetTexture("_MainTex", RampTextures[5]);
                    break;
            }
        }



        // On the custom map, the map object is made playable by its own coroutine, if such an
        // object exists.
        if (level == LastLevel)
        {
            
            GameObject CustomMap = GameObject.Find("CustomMap");
            if (CustomMap)
            {
                StartCoroutine(((CreateCostumMapScript)CustomMap.GetComponent(typeof(CreateCostumMapScript))).Playable());
            }
        }



        // Fills AcumTotal and HaveSkillPoints; IAPAdInMenu and the exit screen rely on them.
        LoadProgress();

        // Preloads both an interstitial and a rewarded video, and records the attempt in
        // TriedToLoadAd so the quit path knows one was asked for.
        if ((!AdsRemoved) && (Commercial))
        {
            Commercial.GetComponent<NJAdScript>().menuToMap = this;
            Commercial.GetComponent<NJAdScript>().RequestInterstitialLoad();
            Commercial.GetComponent<NJAdScript>().RequestRewardBasedVideo();
            TriedToLoadAd = true;
        }



        // Everything after this point needs a SpawnPos object; without one the method ends and
        // RightPlace stays false.
        GameObject SpawnObj = GameObject.Find("SpawnPos");
        Transform Spawn = SpawnObj ? SpawnObj.transform : null;
        if (Spawn)
        {
            RightPlace = true;
            // The HUD layout arrays are shared with the new PlayerScript, so both components read
            // the same positions.
            player = Instantiate(PlayerPfb, Spawn.position, Spawn.rotation).transform;
            ((PlayerScript)player.GetComponent(typeof(PlayerScript))).GUIPositions = GUIPositions;
            ((PlayerScript)player.GetComponent(typeof(PlayerScript))).GUIColor = GUIColor;
            ((PlayerScript)player.GetComponent(typeof(PlayerScript))).GUISizes = GUISizes;
           
            // GameMode 1 moves the player from SpawnPos to spot 0 and loads its first trick;
            // SkateParent has to be found first.
            if (GameMode == 1)
            {
                SkateParent = GameObject.Find("SKATE-Parent");
                LoadSkateSpot();
            }


            // Reuses a camera already tagged MainCamera, or instantiates one at the spawn, and
            // points its SmoothFollow at the player.
            GameObject MainCamObj = GameObject.FindWithTag("MainCamera");
            Transform MainCam = null;
            if (!MainCamObj)
            {
                MainCam = Instantiate(MainCamPfb, Spawn.position, Spawn.rotation).transform;
            }
            else
            {
                MainCam = MainCamObj.transform;
            }

            ((SmoothFollow)MainCam.GetComponent(typeof(SmoothFollow))).target = player;
            // SoundScript on the player's "Sounds" child; pause toggles and challenge completions
            // play through it.
            Sounds = (SoundScript)player.Find("Sounds").GetComponent(typeof(SoundScript));

            Transform Model = player.Find(ModelName);
            // Activates each named part on the model. An empty entry is skipped, and a name that
            // isn't found makes Find return null.
            for (int i = 0; i < ItemNamesEnabled.Length; i++)
            {
                if (ItemNamesEnabled[i] == "")
                {
                    continue;
                }
                Model.Find(ItemNamesEnabled[i]).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Counts finished runs in PlayerPrefs "RunsFinished" and sets "ShowIAPAd" to 1 only on runs 4,
    /// 10, 18, 28, 40, 55 and 70, and only when ads aren't removed and fewer than 29 levels are
    /// reached. In every other case it is reset to 0; for example, run 9 stores 0 and run 10 stores
    /// 1.
    /// </summary>
    public virtual void IAPAdInMenu()
    {
        int RunsFinished = PlayerPrefs.GetInt("RunsFinished");
        RunsFinished += 1;
        PlayerPrefs.SetInt("RunsFinished", RunsFinished);
        PlayerPrefs.SetInt("ShowIAPAd", 0);
        if ((!AdsRemoved) && (HaveSkillPoints < 29))
        {
            switch (RunsFinished)
            {
                case 4:
                    PlayerPrefs.SetInt("ShowIAPAd", 1);
                    break;
                case 10:
                    PlayerPrefs.SetInt("ShowIAPAd", 1);
                    break;
                case 18:
                    PlayerPrefs.SetInt("ShowIAPAd", 1);
                    break;
                case 28:
                    PlayerPrefs.SetInt("ShowIAPAd", 1);
                    break;
                case 40:
                    PlayerPrefs.SetInt("ShowIAPAd", 1);
                    break;
                case 55:
                    PlayerPrefs.SetInt("ShowIAPAd", 1);
                    break;
                case 70:
                    PlayerPrefs.SetInt("ShowIAPAd", 1);
                    break;
            }
        }
    }

    /// <summary>
    /// Resets per-run state to its starting values without reloading the scene. The challenge
    /// fields are left unchanged.
    /// </summary>
    public virtual void InitializeThis()
    {
        TimeUp = false;
        RightPlace = false;
        ShowQuit = false;
        TimeLeft = 150f;
        PointsEarned = 0;
        PointsEarnedText = "0";
        BeatRecord = false;
        QuitTo = 0;
        HighestTrick = 0;
        FallenDownTimes = 0;
        BestTrickLine = 0;
        TriedToLoadAd = false;
        ShowAd = false;
        Exitting = false;
        // Removes a ragdoll clone left over from the last run.
        GameObject ExRagdoll = GameObject.Find("RagDollPfb(Clone)");
        if (ExRagdoll)
        {
            Destroy(ExRagdoll);
        }

        TimePlayed = 0f;
        ShowFreeModeAd = 0;
        SkateCurrentSpotInt = 0;
        SkateCurrentTrickInt = 0;
        SkateGUIShow = 0.3f;
        SkateLetters = 0;
        SkateLetterTime = 0f;
        // In GameMode 1 this also puts the player back on spot 0 with the first trick, because the
        // spot and trick indices were just zeroed.
        if (GameMode == 1)
        {
            LoadSkateSpot();
        }


    }
    /// <summary>
    /// Scores GameMode 1 as spot*5 + trick; for example, spot 2, trick 3 gives 13 of 20. The best
    /// score for each map is stored under "SkateScoreMap" plus the build index.
    /// </summary>
    public virtual void SkateRecord()
    {
        int SkateScore = SkateCurrentSpotInt * 5 + SkateCurrentTrickInt;
        int LastScore = PlayerPrefs.GetInt("SkateScoreMap" + SceneManager.GetActiveScene().buildIndex);
        // Starts with the old best as the message and replaces it only when the new score is
        // higher.
        EndString = "Your best S-K-A-T-E score is " + LastScore + "/20";
        if (SkateScore > LastScore)
        {
            BeatRecord = true;
            PlayerPrefs.SetInt("SkateScoreMap" + SceneManager.GetActiveScene().buildIndex, SkateScore);
            EndString = "You beat your own S-K-A-T-E score!";
        }

        // PointsEarned carries the trick count, which the results screen shows as "Completed x/20
        // Tricks".
        PointsEarned = SkateScore;
    }

    /// <summary>
    /// Counts every fall for the GameMode 0 results; GameMode 1 and 2 each add their own handling.
    /// </summary>
    public virtual void Fallen()
    {
        FallenDownTimes += 1;
        if (GameMode == 1)
        {
            // A fall more than 18 units from the current spot moves the player back to the spot; a
            // nearer fall leaves respawning to other code.
            if(Vector3.Distance(player.transform.position, ((SkateParentScript)SkateParent.GetComponent(typeof(SkateParentScript))).SkateSpots[SkateCurrentSpotInt].position)>18)
            {
                LoadSkatePlayerPos();
            }

            // Trick names released before the fall are dropped, so they can't count toward the
            // required trick.
            LastTricksText = "";
            SkateLetters += 1;
            // Stamps the fall time so OnGUI can fade the letter row in and out.
            SkateLetterTime = TimePlayed;
            // The fifth letter disables player control, ends the run and records the score.
            if (SkateLetters >= 5)
            {
                ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = false;
                TimeUp = true;
                SkateRecord();
            }

        }

        // In free play, each fall after AdShowAfter seconds asks for an ad break 0.2 s later, when
        // ads are allowed and the ad object exists.
        if ((GameMode == 2) && (TimePlayed > AdShowAfter) && (!AdsRemoved) && (Commercial))
        {
            StartCoroutine(FreeModePause(0.2f));
        }
    }


    /// <summary>
    /// Waits the given seconds and then asks the ad object for an ad break; AdBreakGranted is the
    /// public way back in.
    /// </summary>
    public virtual IEnumerator FreeModePause(float wait)
    {
        yield return new WaitForSeconds(wait);
        Commercial.GetComponent<NJAdScript>().RequestAdBreak();  
    }

    public virtual void AdBreakGranted()
    {
        StartCoroutine(DoAdBreak());
    }

    /// <summary>
    /// Freezes the player (script off and Rigidbody kinematic) under the ad-break overlay. After
    /// 1.5 s it shows the interstitial, and 0.3 s later it offers Continue and preloads the next
    /// interstitial.
    /// </summary>
    public virtual IEnumerator DoAdBreak()
    {
        ShowFreeModeAd = 1;
        ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = false;
        ((Rigidbody)player.GetComponent(typeof(Rigidbody))).isKinematic = true;
        yield return new WaitForSeconds(1.5f);

        Commercial.GetComponent<NJAdScript>().RequestInterstitialShow();
        yield return new WaitForSeconds(0.3f);
        ShowFreeModeAd = 2;
        Commercial.GetComponent<NJAdScript>().RequestInterstitialLoad();
    }

    /// <summary>
    /// After a 0.3 s delay, opens the full "Trick Landed!" panel and takes control away from the
    /// player; ContractWindow undoes both.
    /// </summary>
    public virtual  IEnumerator ExpandWindow()
    {
        yield return new WaitForSeconds(0.3f);
        SkateGUIShow = 1f;
        ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = false;
    }

    public virtual void ContractWindow()
    {
        SkateGUIShow = 0.3f;
        ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = true;
    }

    /// <summary>
    /// Takes in a scored trick. Nothing is counted once TimeUp is set.
    /// </summary>
    public virtual void AddPoints(int val, int trickline)
    {
        if (TimeUp)
        {
            return;
        }
        // GameMode 0 adds to a running total and keeps the largest single value and the longest
        // trick line for the results.
        if(GameMode == 0)
        {
            PointsEarned += val;
            PointsEarnedText = PointsEarned.ToString();
            if (val > HighestTrick)
            {
                HighestTrick = val;
            }
            if (trickline > BestTrickLine)
            {
                BestTrickLine = trickline;
            }
        }

         if (GameMode == 1)
        {
            // Counts only if the released names, joined in release order, equal the hint text
            // exactly. For a row ["Kickflip","",""], releasing "Kickflip" matches, but "Ollie"
            // then "Kickflip" gives "Ollie\r\nKickflip" and doesn't.
            if (LastTricksText.Equals(SkateCurrentTrickText))
            {
                ((PlayerScript)player.GetComponent(typeof(PlayerScript))).Speed = 0.1f;
                StartCoroutine(ExpandWindow());
                // Moves to the next trick at the spot; after trick 4, moves to trick 0 of the next
                // spot. The new player position is applied later, by the panel's Next button.
                if (SkateCurrentTrickInt < SkateMaxTricks)
                {
                    SkateCurrentTrickInt += 1;
                    LoadSkateTrickText();
                }
                else if (SkateCurrentSpotInt < SkateMaxSpots)
                {
                    SkateCurrentTrickInt = 0;
                    SkateCurrentSpotInt += 1;
                   
                    LoadSkateTrickText();
                }
                else
                {
                    SkateCurrentTrickInt+=1;
                    ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = false;
                    SkateRecord();
                    TimeUp = true;
                }
            }
            // The pending names are cleared after every call, match or not, so each attempt starts
            // from nothing.
            LastTricksText = "";
        }



        // GameMode 2 shows the latest value rather than a sum, and still keeps the best trick and
        // the best trick line.
        if (GameMode == 2)
        {
            PointsEarned = val;
            PointsEarnedText = PointsEarned.ToString();
            if (val > HighestTrick)
            {
                HighestTrick = val;
            }
            if (trickline > BestTrickLine)
            {
                BestTrickLine = trickline;
            }
        }
    }

    /// <summary>
    /// Checks the five challenges in order against the values passed in, and completes at most one
    /// tier of each per call. Only GameMode 0 does anything.
    /// </summary>
    public virtual IEnumerator ChallengeTry(float man, float slide, float flip, float grab, float combo)
    {
        if (GameMode == 0)
        {
            if (ChallengeBoard[0] < 5)
            {
                // For example, with ChallengeBoard[0] at 2, a 16-second manual beats the 15
                // target. The banner then reads "Manual for 15 seconds", the reward is 3*2000 =
                // 6000 XP, and the tier becomes 3.
                if (man > ChallengeVals[0][ChallengeBoard[0]])
                {
                    Sounds.OneSound(3);
                    // Splitting the caption on '#' leaves the text on either side, and the target
                    // value is placed between them.
                    string[] splitter = ChallengeTexts[0].Split("#"[0]);
                    ChallengeCompleted = splitter[0] + ChallengeVals[0][ChallengeBoard[0]] + splitter[1];
                    ChallengePoints = (ChallengeBoard[0] + 1) * 2000;
                    ChallengePointsAll = ChallengePointsAll + ChallengePoints;
                    ChallengeTime = Time.time + 4;
                    ChallengeBoard[0] = ChallengeBoard[0] + 1;
                    PlayerPrefs.SetFloat("Chal0", ChallengeBoard[0]);
                    // A completion pauses the check for 1.5 s so the next completed challenge
                    // doesn't replace this banner at once; a miss yields only one frame.
                    yield return new WaitForSeconds(1.5f);
                }
                else { yield return null; }
            }
            else { yield return null; }

            if (ChallengeBoard[1] < 5)
            {
                if (slide > ChallengeVals[1][ChallengeBoard[1]])
                {
                    Sounds.OneSound(3);
                    string[] splitter = ChallengeTexts[1].Split("#"[0]);
                    ChallengeCompleted = splitter[0] + ChallengeVals[1][ChallengeBoard[1]] + splitter[1];
                    ChallengePoints = (ChallengeBoard[1] + 1) * 2000;
                    ChallengePointsAll = ChallengePointsAll + ChallengePoints;
                    ChallengeTime = Time.time + 4;
                    ChallengeBoard[1] = ChallengeBoard[1] + 1;
                    PlayerPrefs.SetFloat("Chal1", ChallengeBoard[1]);
                    yield return new WaitForSeconds(1.5f);
                }
                else { yield return null; }
            }
            else { yield return null; }

            if (ChallengeBoard[2] < 5)
            {
                // The spin check allows 89 degrees less than the target, so a 540 target is met by
                // any spin above 451.
                if (flip > ChallengeVals[2][ChallengeBoard[2]] - 89f)
                {
                    Sounds.OneSound(3);
                    string[] splitter = ChallengeTexts[2].Split("#"[0]);
                    ChallengeCompleted = splitter[0] + ChallengeVals[2][ChallengeBoard[2]] + splitter[1];
                    ChallengePoints = (ChallengeBoard[2] + 1) * 2000;
                    ChallengePointsAll = ChallengePointsAll + ChallengePoints;
                    ChallengeTime = Time.time + 4;
                    ChallengeBoard[2] = ChallengeBoard[2] + 1;
                    PlayerPrefs.SetFloat("Chal2", ChallengeBoard[2]);
                    yield return new WaitForSeconds(1.5f);
                }
                else { yield return null; }
            }
            else { yield return null; }

            if (ChallengeBoard[3] < 5)
            {
                if (grab > ChallengeVals[3][ChallengeBoard[3]])
                {
                    Sounds.OneSound(3);
                    string[] splitter = ChallengeTexts[3].Split("#"[0]);
                    ChallengeCompleted = splitter[0] + ChallengeVals[3][ChallengeBoard[3]] + splitter[1];
                    ChallengePoints = (ChallengeBoard[3] + 1) * 2000;
                    ChallengePointsAll = ChallengePointsAll + ChallengePoints;
                    ChallengeTime = Time.time + 4;
                    ChallengeBoard[3] = ChallengeBoard[3] + 1;
                    PlayerPrefs.SetFloat("Chal3", ChallengeBoard[3]);
                    yield return new WaitForSeconds(1.5f);
                }
                else { yield return null; }
            }
            else { yield return null; }

            if (ChallengeBoard[4] < 5)
            {
                if (combo > ChallengeVals[4][ChallengeBoard[4]])
                {
                    Sounds.OneSound(3);
                    string[] splitter = ChallengeTexts[4].Split("#"[0]);
                    ChallengeCompleted = splitter[0] + ChallengeVals[4][ChallengeBoard[4]] + splitter[1];
                    ChallengePoints = (ChallengeBoard[4] + 1) * 2000;
                    ChallengePointsAll = ChallengePointsAll + ChallengePoints;
                    ChallengeTime = Time.time + 4;
                    ChallengeBoard[4] = ChallengeBoard[4] + 1;
                    PlayerPrefs.SetFloat("Chal4", ChallengeBoard[4]);
                    yield return new WaitForSeconds(1.5f);
                }
                else { yield return null; }
            }
            else { yield return null; }
        }
    }

    /// <summary>
    /// On a fully watched rewarded ad, CalculateWinningsEtc runs a second time. It reloads the
    /// total that already holds the first award and adds the same XPEarned again; with 5000 XP
    /// earned, the total grows by 10000 in all. The scene then returns to the menu after the
    /// count-up.
    /// </summary>
    public virtual void RewardedAdWatched()
    {
        WatchedAllRewarded = true;
        ExitAfterCountUp = true;
        CalculateWinningsEtc();
    }
    /// <summary>
    /// Closing the ad without the completion callback having run counts as a skip.
    /// </summary>
    public virtual void RewardedAdClosed()
    {
        if (!WatchedAllRewarded)
        {
            RewardAdSkipped();
        }
    }

    /// <summary>
    /// Restores the buttons and shows an error box; the Double XP button can then be tried again.
    /// </summary>
    public virtual void RewardAdFailed()
    {
        ShownRewarded = false;
        RewardedAdEnabled = true;
        RewardErrorMessage = "Error. Ad failed. Make sure you are connected to the internet, and try again.";
    }

    public virtual void RewardAdSkipped()
    {
        ShownRewarded = false;
        RewardedAdEnabled = true;
        RewardErrorMessage = "Video was skipped. Watch the entire ad to earn your reward.";
    }

    /// <summary>
    /// Marks the rewarded ad as shown, so "Back to menu" won't also request an interstitial.
    /// </summary>
    public virtual void ShowRewardedAd()
    {
        ShownRewarded = true;
        Commercial.GetComponent<NJAdScript>().UserOptToWatchAd();
    }


    /// <summary>
    /// Does nothing before spawning, after the run ends, or after a GameMode 0 finish.
    /// </summary>
    public virtual void Update()
    {
        if (!RightPlace)
        {
            return;
        }
        if (TimeUp)
        {
            return;
        }
        if (DoneFlag)
        {
            return;
        }

        // In any scene past index 0, the banner is hidden and destroyed on every frame of play.
        if ((SceneManager.GetActiveScene().buildIndex > 0) && (!AdsRemoved)&&(Commercial))
        {
            Commercial.GetComponent<NJAdScript>().HideBanner();
            Commercial.GetComponent<NJAdScript>().DestroySmartBanner();
        }

        
        // Escape closes the trick list first. While the full trick panel is open (SkateGUIShow of
        // 0.8 or more), it does nothing else.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ShowTrickList)
            {
                ShowTrickList = false;
                ShowGrindList = false;
                return;
            }
            else
            {
                if (SkateGUIShow < 0.8f)
                {
                    // A pending confirmation is cancelled before the pause menu itself can be
                    // toggled.
                    if (QuitTo != 0)
                    {
                        QuitTo = 0;
                        return;
                    }
                    else
                    {
                        // Pausing sets timeScale to 0 and disables player control; unpausing sets
                        // both back.
                        ShowQuit = !ShowQuit;
                        Sounds.GamePaused(ShowQuit);
                        ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = !ShowQuit;
                        if (ShowQuit)
                        {
                            Time.timeScale = 0f;
                        }
                        else
                        {
                            Time.timeScale = 1f;
                        }
                    }
                }
            }
        }


        if (GameMode == 0)
        {
            // When time runs out, the run ends only once the player's PointsLabel is no longer
            // set; until then the clock is held at 00:00.
            if (TimeLeft <= 0f)
            {
                if (((PlayerScript)player.GetComponent(typeof(PlayerScript))).PointsLabel)
                {
                    TimeLeft = 0f;
                    TimeString = "00:00";
                }
                else
                {

                    // Freezes the player, its physics and its animator so the results screen shows
                    // a still frame.
                    DoneFlag = true;
                    TimeUp = true;
                    Sounds.GamePaused(true);
                    ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = false;
                    player.GetComponent<Rigidbody>().isKinematic = true;
                    ((Animator)((PlayerScript)player.GetComponent(typeof(PlayerScript))).Model.GetComponent(typeof(Animator))).speed = 0f;
                    // The high score for each map is stored under "HighScoreMap" plus the build
                    // index; the custom map index skips saving.
                    if (SceneManager.GetActiveScene().buildIndex != LastLevel)
                    {
                        int LastScore = PlayerPrefs.GetInt("HighScoreMap" + SceneManager.GetActiveScene().buildIndex);
                        if (PointsEarned > LastScore)
                        {
                            BeatRecord = true;
                            PlayerPrefs.SetInt("HighScoreMap" + SceneManager.GetActiveScene().buildIndex, PointsEarned);
                        }
                        EndString = "You scored " + PointsEarned.ToString("n0") + " points!";
                        if (BeatRecord)
                        {
                            EndString = EndString + "\r\n\r\nThats a new record!";
                        }
                        else
                        {
                            EndString = EndString + "\r\n\r\nYour record is " + LastScore.ToString("n0");
                        }
                    }
                    else
                    {
                        EndString = "You scored " + PointsEarned + " points!" + "\r\n\r\nHighscores in Custom maps are not saved.";
                    }
                }
            }
            else
            {
                TimeLeft -= Time.deltaTime;
                // TimeString is rebuilt only when the rounded second differs; for example, 75.4 s
                // gives 1 minute and 15 seconds, or "01:15".
                if (LastSecTime != Mathf.RoundToInt(TimeLeft))
                {
                    LastSecTime = (int)TimeLeft;
                    int Mins = (int)Mathf.Abs(TimeLeft / 60f);
                    int Secs = (int)(TimeLeft % 60f);
                    TimeString = Mins.ToString("00") + ":" + Secs.ToString("00");
                }
            }
        }
            if (GameMode == 1)
         {
            TimePlayed += Time.deltaTime;
         }
         if (GameMode == 2)
        {
            TimePlayed += Time.deltaTime;
        }
    }

    /// <summary>
    /// Counts how many level thresholds the stored total reaches. The threshold for level n is
    /// n*10000 + 4000*n*n, which gives 14000, 36000 and 66000 for n of 1, 2 and 3. With a total of
    /// 40000 the loop stops at i = 2.
    /// </summary>
    public virtual void LoadProgress()
    {
        EarnedSkillPoint = false;
        AcumTotal = PlayerPrefs.GetInt("AccPoints");
        int i = 0;
        for (i = 0; i < 30; i++)
        {
            int point = (i + 1) * 10000 + 4000 * (i + 1) * (i + 1);
            if (AcumTotal < point)
            {
                break;
            }
        }
        // When all 30 thresholds are passed the loop runs out, and i, which is declared outside
        // the loop, ends at 30.
        HaveSkillPoints = i;
    }

    /// <summary>
    /// Puts the player on the current spot and loads its trick; both need SkateParent and player
    /// set.
    /// </summary>
    public virtual void LoadSkateSpot()
    {
        LoadSkatePlayerPos();
        LoadSkateTrickText();
    }

    /// <summary>
    /// Moves and resets the player at the current spot's transform, and moves SpawnPos there too,
    /// so respawns stay at this spot.
    /// </summary>
    public virtual void LoadSkatePlayerPos()
    {
        player.position = ((SkateParentScript)SkateParent.GetComponent(typeof(SkateParentScript))).SkateSpots[SkateCurrentSpotInt].position;
        player.rotation = ((SkateParentScript)SkateParent.GetComponent(typeof(SkateParentScript))).SkateSpots[SkateCurrentSpotInt].rotation;
        ((PlayerScript)player.GetComponent(typeof(PlayerScript))).ResetPlayer();
        Transform Spawn = GameObject.Find("SpawnPos").transform;
        Spawn.position = player.position;
        Spawn.rotation = player.rotation;
    }

    /// <summary>
    /// The first entry of the trick row is always shown. The second and third are added on new
    /// lines only when they aren't empty, which keeps the text in the form AddPoints compares
    /// against.
    /// </summary>
    public virtual void LoadSkateTrickText()
    {
        SkateCurrentTrickArray = ((SKATEScript)((SkateParentScript)SkateParent.GetComponent(typeof(SkateParentScript))).SkateSpots[SkateCurrentSpotInt].GetComponent(typeof(SKATEScript))).AllTricks[SkateCurrentTrickInt];
        SkateCurrentTrickText = SkateCurrentTrickArray[0];
        if (SkateCurrentTrickArray[1] != "")
        {
            SkateCurrentTrickText = SkateCurrentTrickText + "\r\n" + SkateCurrentTrickArray[1];
        }

        if (SkateCurrentTrickArray[2] != "")
        {
            SkateCurrentTrickText = SkateCurrentTrickText + "\r\n" + SkateCurrentTrickArray[2];
        }
    }

    /// <summary>
    /// In GameMode 1, adds each released trick name on a new line; AddPoints or a fall clears the
    /// list.
    /// </summary>
    public virtual void TrickNameReleased(string txt)
    {
        if (GameMode == 1)
        {
            if (LastTricksText == "")
            {
                LastTricksText = txt;
            }
            else
            {
                LastTricksText = LastTricksText + "\r\n" + txt;
            }
        }
    }

    /// <summary>
    /// Reloads the stored total, works out this run's XP and saves it at once. The bar animation
    /// runs afterwards.
    /// </summary>
    public virtual void CalculateWinningsEtc()
    {
        LoadProgress();
        // GameMode 0 gives half the points plus challenge XP; for example, 10000 points and 6000
        // challenge XP give 11000.
        if (GameMode == 0)
        {
            XPEarned = (int)(PointsEarned * 0.5f);
            XPEarned = XPEarned + ChallengePointsAll;
        }
        // GameMode 1 pays more per trick on higher build indices; for example, index 3 with a
        // score of 12 gives 12 * (200 + 40) = 2880 XP. GameMode 2 leaves XPEarned unchanged.
        if (GameMode == 1)
        {
            int SkateScore = SkateCurrentSpotInt * 5 + SkateCurrentTrickInt;
            int multiplier = (SceneManager.GetActiveScene().buildIndex - 1) * 20;
            XPEarned = SkateScore * (200 + multiplier);
            XPEarned = XPEarned + ChallengePointsAll;
            
        }

        if (AdsRemoved)
        {
            XPEarned = XPEarned + XPEarned;
        }

        
        // The bar starts from the total before this award.
        XPWas = AcumTotal;
        XPCount = XPWas;

        NextLevelXP = (HaveSkillPoints + 1) * 10000 + 4000 * (HaveSkillPoints + 1) * (HaveSkillPoints + 1);


        // At the level cap of 30, nothing is added or saved and the count-up doesn't start.
        if (HaveSkillPoints < 30)
        {
            AcumTotal += XPEarned;
            PlayerPrefs.SetInt("AccPoints", AcumTotal);
            StartCoroutine(CountUpXP());
        }
    }

    /// <summary>
    /// Moves XPCount toward the new total over about 3 seconds, adding deltaTime*XPEarned/3 each
    /// frame but at least 1, and never going past AcumTotal. At 60 fps with 3000 XP that is about
    /// 16.7 per frame, cut to a whole number when added.
    /// </summary>
    public virtual IEnumerator CountUpXP()
    {


        yield return new WaitForSeconds(0.2f);
        float t = 0;
        int EndAcum = (HaveSkillPoints + 1) * 10000 + 4000 * (HaveSkillPoints + 1) * (HaveSkillPoints + 1);
        while (t <= 3)
        {
            float xp = Time.deltaTime * XPEarned / 3f;
            if (xp < 1)
            {
                xp = 1;
            }
            if (XPCount + xp > AcumTotal)
            {
                XPCount = AcumTotal;
            }
            else
            {
                XPCount = (int)(XPCount + xp);
            }
            t += Time.deltaTime;
            // On passing the next threshold, raises the level, aims at the next threshold and
            // holds the count for 3 seconds while ShowExitScreen shows the level-up icon. t
            // doesn't advance during the hold.
            if (EndAcum - XPCount <= 0)
            {
                EarnedSkillPoint = true;
                HaveSkillPoints = HaveSkillPoints + 1;
                EndAcum = (HaveSkillPoints + 1) * 10000 + 4000 * (HaveSkillPoints + 1) * (HaveSkillPoints + 1);
                ShowLevelUpTime = 3;
                while (ShowLevelUpTime > 0)
                {
                    ShowLevelUpTime -= Time.deltaTime;
                    yield return null;
                }
                ShowLevelUpTime = 0;
            }

            yield return null;
        }
        // Sets the count to the exact final value, so the truncation in each frame's step can't
        // leave it short.
        XPCount = XPWas + XPEarned;

        // After a rewarded ad, returns to the menu on its own once the count-up is done.
        if (ExitAfterCountUp)
        {

            yield return new WaitForSeconds(0.4f);
            Exitting = true;
            TimeUp = false;
            Time.timeScale = 1f;
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }
    }

    /// <summary>
    /// Draws only after spawning. The layers are checked in a fixed order: the ad break, then the
    /// exit cover, then the GameMode 1 screens, then the results or exit screen, then the dialogs
    /// and pause menu, and last the HUD.
    /// </summary>
    public virtual void OnGUI()
    {
        if (!RightPlace)
        {
            return;
        }

        GUI.skin = CustomSkin;
        // The base label size is 3% of screen width; blocks that change it set it back before
        // going on.
        GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);

        Color OutC = GUI.color;



        if (ShowFreeModeAd > 0)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), greytext);
            GUI.Box(new Rect(Screen.width * 0.35f, Screen.height * 0.2f, Screen.width * 0.3f, Screen.height * 0.55f), "");
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.22f, Screen.width * 0.3f, Screen.height * 0.1f), "Ad Break!");
            GUI.DrawTexture(new Rect(Screen.width * 0.5f - Screen.height * 0.15f, Screen.height * 0.32f, Screen.height * 0.3f, Screen.height * 0.3f), AdBreakTexture);
            if (ShowFreeModeAd == 2)
            {
                // Continue pushes the next possible ad break 30 s of play ahead, then unfreezes
                // the player and its physics.
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.08f), "Continue"))
                {
                    AdShowAfter = TimePlayed + 30;
                    ShowFreeModeAd = 0;
                    ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = true;
                    ((Rigidbody)player.GetComponent(typeof(Rigidbody))).isKinematic = false;
                }
            }


        }
        else
        {
            if (Exitting)
            {
                // The box is 120% of the screen and offset by 10%, so it covers the edges whatever
                // the skin's border.
                GUI.Box(new Rect(Screen.width * -0.1f, Screen.height * -0.1f, Screen.width * 1.2f, Screen.height * 1.2f), "");
                GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.2f), "Loading main menu...");
            }
            else
            {
                // The challenge banner stays up 4 seconds after each completion.
                if ((GameMode == 0) && (ChallengeTime > Time.time))
                {
                    GUI.Box(new Rect(Screen.width * 0.56f, Screen.height * 0.76f, Screen.width * 0.4f, Screen.height * 0.2f), "");
                    GUI.Label(new Rect(Screen.width * 0.56f, Screen.height * 0.77f, Screen.width * 0.4f, Screen.height * 0.19f), "Challenge Completed!\r\n" + ChallengeCompleted + "\r\n" + "+" + ChallengePoints + " XP!");

                }

                if (GameMode == 1)
                {
                    // The GameMode 1 end screen returns at the end, so no HUD or menu is drawn
                    // under it.
                    if (TimeUp)
                    {
                        if (ShowAd)
                        {
                            ShowExitScreen();

                        }
                        else
                        {
                            GUI.Box(new Rect(Screen.width * -0.1f, Screen.height * -0.1f, Screen.width * 1.2f, Screen.height * 1.2f), "");
                            // Continue counts the finished run, switches to the exit screen and
                            // awards XP.
                            if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.1f), "Continue"))
                            {
                                IAPAdInMenu();
                                ShowAd = true;
                                CalculateWinningsEtc();
                                return;
                            }
                            // The colour starts red and turns green at the first letter whose
                            // index is at or above SkateLetters, then stays green. With 2 falls,
                            // "S" and "C" are red and the rest green.
                            Color LastC = GUI.color;
                            GUI.color = Color.red;
                            GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.06f);
                            if (SkateLetters < 1)
                            {
                                GUI.color = Color.green;
                            }
                            GUI.Label(new Rect(Screen.width * 0.375f, Screen.height * 0.38f, Screen.width * 0.05f, Screen.height * 0.7f), "S");

                            if (SkateLetters < 2)
                            {
                                GUI.color = Color.green;
                            }
                            GUI.Label(new Rect(Screen.width * 0.425f, Screen.height * 0.38f, Screen.width * 0.05f, Screen.height * 0.7f), "C");

                            if (SkateLetters < 3)
                            {
                                GUI.color = Color.green;
                            }
                            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.38f, Screen.width * 0.05f, Screen.height * 0.7f), "0");

                            if (SkateLetters < 4)
                            {
                                GUI.color = Color.green;
                            }
                            GUI.Label(new Rect(Screen.width * 0.525f, Screen.height * 0.38f, Screen.width * 0.05f, Screen.height * 0.7f), "0");

                            if (SkateLetters < 5)
                            {
                                GUI.color = Color.green;
                            }
                            GUI.Label(new Rect(Screen.width * 0.575f, Screen.height * 0.38f, Screen.width * 0.05f, Screen.height * 0.7f), "T");
                            GUI.color = LastC;
                            GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.05f);

                            

                            if (SkateLetters < 5)
                            {
                                GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.05f, Screen.width * 0.6f, Screen.height * 0.4f), "Congratulations! You won!");
                            }
                            else
                            {
                                GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.05f, Screen.width * 0.6f, Screen.height * 0.4f), "Game Over..");
                            }

                            GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);

                            GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.height * 0.1f), "Completed " + PointsEarned + "/20 Tricks");

                            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.6f, Screen.height * 0.2f), EndString);
                        }
                        return;
                    }
                    else
                    {
                        // In the 3 seconds after a fall, the letter row's alpha rises from 0 to 1,
                        // holds for 1 s, then falls back to 0. SkateLetterTime starts at 0, so the
                        // row also shows at the start of the run.
                        float LSTime = TimePlayed - SkateLetterTime;
                        float TransitionValue = 0f;
                        if (LSTime <= 1)
                        {
                            TransitionValue = LSTime;
                        }
                        if ((LSTime > 1) && (LSTime <= 2))
                        {
                            TransitionValue = 1;
                        }
                        if ((LSTime > 2) && (LSTime <= 3))
                        {
                            TransitionValue = 3 - LSTime;
                        }
                        if (LSTime <= 3)
                        {
                            Color LastC = GUI.color;
                            GUI.color = Color.red;
                            Color NewC = GUI.color;
                            NewC.a = TransitionValue;
                            GUI.color = NewC;
                            GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.06f);
                            if (SkateLetters < 1)
                            {
                                GUI.color = Color.green;
                                Color NewC2 = GUI.color;
                                NewC2.a = TransitionValue;
                                GUI.color = NewC2;
                            }
                            GUI.Label(new Rect(Screen.width * 0.375f, Screen.height * 0.38f, Screen.width * 0.05f, Screen.height * 0.7f), "S");

                            if (SkateLetters < 2)
                            {
                                GUI.color = Color.green;
                                Color NewC2 = GUI.color;
                                NewC2.a = TransitionValue;
                                GUI.color = NewC2;
                            }
                            GUI.Label(new Rect(Screen.width * 0.425f, Screen.height * 0.38f, Screen.width * 0.05f, Screen.height * 0.7f), "C");

                            if (SkateLetters < 3)
                            {
                                GUI.color = Color.green;
                                Color NewC2 = GUI.color;
                                NewC2.a = TransitionValue;
                                GUI.color = NewC2;
                            }
                            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.38f, Screen.width * 0.05f, Screen.height * 0.7f), "0");

                            if (SkateLetters < 4)
                            {
                                GUI.color = Color.green;
                                Color NewC2 = GUI.color;
                                NewC2.a = TransitionValue;
                                GUI.color = NewC2;
                            }
                            GUI.Label(new Rect(Screen.width * 0.525f, Screen.height * 0.38f, Screen.width * 0.05f, Screen.height * 0.7f), "0");

                            if (SkateLetters < 5)
                            {
                                GUI.color = Color.green;
                                Color NewC2 = GUI.color;
                                NewC2.a = TransitionValue;
                                GUI.color = NewC2;
                            }
                            GUI.Label(new Rect(Screen.width * 0.575f, Screen.height * 0.38f, Screen.width * 0.05f, Screen.height * 0.7f), "T");




                            GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);

                            GUI.color = LastC;
                        }



                        // The exact value 0.3 shows the trick hint in HUD slot 10. ExpandWindow
                        // sets it straight to 1, which opens the full panel.
                        if (SkateGUIShow == 0.3f)
                        {
                            GUI.color = GUIColor;
                            GUI.Label(new Rect(Screen.width * GUIPositions[10].x, Screen.height * GUIPositions[10].y, Screen.width * GUISizes[10].x, Screen.width * GUISizes[10].y), "Trick To Do: \r\n" + SkateCurrentTrickText);
                            GUI.color = OutC;
                        }

                        if (SkateGUIShow > 0.3f)
                        {
                            GUI.Box(new Rect(0, 0, Screen.width * SkateGUIShow, Screen.height * SkateGUIShow), "");
                            if (SkateGUIShow == 1f)
                            {
                                GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.06f);
                                GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.05f, Screen.width * 0.6f, Screen.height * 0.7f), "Trick Landed!");
                                GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);

                                GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.1f), "Progress:");

                                // The indices have already moved on in AddPoints, so the panel
                                // shows the next trick and its place out of 4 spots and 5 tricks.
                                GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.47f, Screen.width * 0.4f, Screen.height * 0.1f), "Spot  " + (SkateCurrentSpotInt + 1) + "/4");

                                GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.54f, Screen.width * 0.4f, Screen.height * 0.1f), "Trick " + (SkateCurrentTrickInt + 1) + "/5");

                                GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.5f), "Next Trick:" + "\r\n" + SkateCurrentTrickText);

                                Color LastC = GUI.color;
                                GUI.color = Color.red;
                                GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.06f);
                                if (SkateLetters < 1)
                                {
                                    GUI.color = Color.green;
                                }
                                GUI.Label(new Rect(Screen.width * 0.375f, Screen.height * 0.22f, Screen.width * 0.05f, Screen.height * 0.7f), "S");

                                if (SkateLetters < 2)
                                {
                                    GUI.color = Color.green;
                                }
                                GUI.Label(new Rect(Screen.width * 0.425f, Screen.height * 0.22f, Screen.width * 0.05f, Screen.height * 0.7f), "C");

                                if (SkateLetters < 3)
                                {
                                    GUI.color = Color.green;
                                }
                                GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.22f, Screen.width * 0.05f, Screen.height * 0.7f), "0");

                                if (SkateLetters < 4)
                                {
                                    GUI.color = Color.green;
                                }
                                GUI.Label(new Rect(Screen.width * 0.525f, Screen.height * 0.22f, Screen.width * 0.05f, Screen.height * 0.7f), "0");

                                if (SkateLetters < 5)
                                {
                                    GUI.color = Color.green;
                                }
                                GUI.Label(new Rect(Screen.width * 0.575f, Screen.height * 0.22f, Screen.width * 0.05f, Screen.height * 0.7f), "T");

                                GUI.color = LastC;
                                GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.03f);

                                // Next gives control back and moves the player to the current
                                // spot's transform, whether or not the spot changed.
                                if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.1f), "Next"))
                                {

                                    ContractWindow();
                                    LoadSkatePlayerPos();
                                }

                            }
                        }
                    }
                }
                // Full-screen ad prompt: "Keep Playing" asks for the interstitial and moves to
                // state 2, and the resume button clears the state and restarts the play timer and
                // ad loading.
                if (ShowFreeModeAd > 0)
                {
                    GUI.Box(new Rect(Screen.width * -0.1f, Screen.height * -0.1f, Screen.width * 1.2f, Screen.height * 1.2f), "");

                    if (ShowFreeModeAd == 1)
                    {
                        if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.1f), "Keep Playing"))
                        {
                            ShowFreeModeAd = 2;
                            if ((!AdsRemoved)&&(Commercial))
                            {
                                Commercial.SendMessage("RequestInterstitialShow");
                            }

                        }
                        // Each frame the prompt is up, EnableAtTime is pushed half a second past
                        // the current time.
                        EnableAtTime = Time.time + 0.5f;
                    }
                    else
                    {
                        if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Click to resume game"))
                        {
                            ShowFreeModeAd = 0;
                            if ((!AdsRemoved) && (Commercial))
                            {
                                Commercial.SendMessage("DestroyInterstitial");
                            }
                            ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = true;
                            Time.timeScale = 1f;
                            TimePlayed = 0f;
                            TriedToLoadAd = false;
                        }
                    }



                }
                else
                {
                    if (ShowAd)
                    {
                        ShowExitScreen();

                    }
                    else
                    {
                        // GameMode 0 results: labels go in a left-aligned column and values in a
                        // right-aligned one, and the alignment and font size are restored
                        // afterwards.
                        if ((GameMode == 0) && (TimeUp))
                        {
                            int LastSize = GUI.skin.label.fontSize;

                            GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.025f);
                            GUI.Box(new Rect(Screen.width * -0.1f, Screen.height * -0.1f, Screen.width * 1.2f, Screen.height * 1.2f), "");
                            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.1f, Screen.width * 0.6f, Screen.height * 0.4f), EndString);

                            GUI.skin.label.alignment = TextAnchor.UpperLeft;
                            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.37f, Screen.width * 0.4f, Screen.height * 0.5f), "Earned from challenges: \r\n\r\nBest trick landed: \r\n\r\nBest trick line: \r\n\r\nTimes fallen down: ");

                            GUI.skin.label.alignment = TextAnchor.UpperRight;
                            GUI.Label(new Rect(Screen.width * 0.55f, Screen.height * 0.37f, Screen.width * 0.25f, Screen.height * 0.5f), ChallengePointsAll.ToString("n0") + "\r\n\r\n" + HighestTrick.ToString("n0") + "\r\n\r\n" + BestTrickLine + "\r\n\r\n" + FallenDownTimes);
                            GUI.skin.label.alignment = TextAnchor.UpperCenter;

                            // Continue counts the finished run, switches to the exit screen and
                            // awards XP.
                            if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.1f), "Continue"))
                            {
                                IAPAdInMenu();
                                ShowAd = true;
                                CalculateWinningsEtc();
                            }

                            GUI.skin.label.fontSize = LastSize;
                        }
                        else
                        {
                            if (QuitTo != 0)
                            {

                                GUI.Box(new Rect(Screen.width * 0.3f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.4f), "");

                                string OToWhat = "exit the game?";
                                if (QuitTo == 2)
                                {
                                    OToWhat = "set the Respawn position to here?";
                                }
                                if (QuitTo == 3)
                                {
                                    OToWhat = "go to the Respawn position?";
                                }
                                GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.33f, Screen.width * 0.38f, Screen.height * 0.2f), "Are you sure you want to " + OToWhat);
                                if (GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.55f, Screen.width * 0.18f, Screen.height * 0.1f), "Yes"))
                                {
                                    // Quit restores normal time and control. If an ad load was
                                    // requested, it shows an interstitial, which in free play
                                    // happens only after AdShowAfter seconds. Then it loads scene
                                    // 0.
                                    if (QuitTo == 1)
                                    {
                                        Exitting = true;
                                        QuitTo = 0;
                                        ShowQuit = false;
                                        Time.timeScale = 1f;
                                        ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = true;
                                        if ((!AdsRemoved) && (Commercial) && (TriedToLoadAd))
                                        {
                                            if (GameMode == 2)
                                            {

                                                if (TimePlayed > AdShowAfter)
                                                {
                                                    Commercial.GetComponent<NJAdScript>().RequestInterstitialShow();
                                                    TriedToLoadAd = false;
                                                }
                                            }
                                            else
                                            {

                                                Commercial.GetComponent<NJAdScript>().RequestInterstitialShow();
                                                TriedToLoadAd = false;
                                            }
                                        }
                                        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
                                    }
                                    // Moves SpawnPos to the player, so later respawns start here.
                                    if (QuitTo == 2)
                                    {
                                        QuitTo = 0;
                                        Transform Spawn = GameObject.Find("SpawnPos").transform;
                                        Spawn.position = player.position;
                                        Spawn.rotation = player.rotation;
                                        ShowQuit = false;
                                        Time.timeScale = 1f;
                                        Sounds.GamePaused(false);
                                        ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = true;
                                    }
                                    // Starts the player's Fall coroutine, then moves the player to
                                    // SpawnPos and drops any pending trick names.
                                    if (QuitTo == 3)
                                    {
                                        QuitTo = 0;
                                        Transform Spawn = GameObject.Find("SpawnPos").transform;
                                        StartCoroutine(((PlayerScript)player.GetComponent(typeof(PlayerScript))).Fall(false));
                                        player.position = Spawn.position;
                                        player.rotation = Spawn.rotation;
                                        LastTricksText = "";
                                        ShowQuit = false;
                                        Time.timeScale = 1f;
                                        Sounds.GamePaused(false);
                                        ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = true;
                                    }
                                }
                                if (GUI.Button(new Rect(Screen.width * 0.51f, Screen.height * 0.55f, Screen.width * 0.18f, Screen.height * 0.1f), "No"))
                                {
                                    QuitTo = 0;
                                }
                            }

                            if ((ShowQuit) && (QuitTo == 0))
                            {

                                if (ShowTrickList)
                                {
                                    if (!ShowGrindList)
                                    {
                                        // The list images are drawn 2:1 at 80% of screen height,
                                        // or at 48% of width when that would be too wide. At
                                        // 1280x1024, 819.2*2 is more than 1280, so the image
                                        // becomes 614.4 tall and 1228.8 wide.
                                        float sizen = Screen.height * 0.8f;
                                        if (sizen * 2 > Screen.width)
                                        {
                                            sizen = Screen.width * 0.48f;
                                        }
                                        GUI.DrawTexture(new Rect(Screen.width * 0.5f - sizen, Screen.height * 0.45f - sizen * 0.5f, sizen * 2, sizen), TrickListText);

                                    }
                                    else
                                    {
                                        float sizen = Screen.height * 0.8f;
                                        if (sizen * 2 > Screen.width)
                                        {
                                            sizen = Screen.width * 0.48f;
                                        }
                                        GUI.DrawTexture(new Rect(Screen.width * 0.5f - sizen, Screen.height * 0.45f - sizen * 0.5f, sizen * 2, sizen), GrindListText);
                                    }

                                    string OtherListName = "Grind List";

                                    if (ShowGrindList)
                                    {
                                        OtherListName = "Trick List";
                                    }

                                    if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.89f, Screen.width * 0.2f, Screen.height * 0.1f), OtherListName))
                                    {
                                        ShowGrindList = !ShowGrindList;
                                    }

                                    if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.89f, Screen.width * 0.2f, Screen.height * 0.1f), "Back"))
                                    {
                                        ShowGrindList = false;
                                        ShowTrickList = false;
                                    }

                                    // The pause menu and HUD are not drawn while the list images
                                    // are open.
                                    return;



                                }
                                else
                                {


                                    GUI.Box(new Rect(Screen.width * 0.3f, Screen.height * 0.15f, Screen.width * 0.4f, Screen.height * 0.72f), "");

                                    GUI.Label(new Rect(Screen.width * 0.31f, Screen.height * 0.15f, Screen.width * 0.38f, Screen.height * 0.1f), "Menu");

                                    if (GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.25f, Screen.width * 0.38f, Screen.height * 0.1f), "Show Trick List"))
                                    {
                                        ShowTrickList = true;
                                    }

                                    GUI.Label(new Rect(Screen.width * 0.31f, Screen.height * 0.40f, Screen.width * 0.38f, Screen.height * 0.1f), "Respawn Position (RP)");
                                    // Setting the respawn point is disabled in the air;
                                    // GUI.enabled is switched back on before the next button so
                                    // only that one is affected.
                                    if (!((PlayerScript)player.GetComponent(typeof(PlayerScript))).Grounded)
                                    {
                                        GUI.enabled = false;
                                    }
                                    if (GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.5f, Screen.width * 0.19f, Screen.height * 0.1f), "Set RP"))
                                    {
                                        QuitTo = 2;
                                    }
                                    GUI.enabled = true;
                                    if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.19f, Screen.height * 0.1f), "Go to RP"))
                                    {
                                        QuitTo = 3;
                                    }
                                    GUI.Label(new Rect(Screen.width * 0.31f, Screen.height * 0.65f, Screen.width * 0.38f, Screen.height * 0.1f), "Quit to menu");
                                    if (GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.75f, Screen.width * 0.19f, Screen.height * 0.1f), "Quit"))
                                    {
                                        QuitTo = 1;
                                    }


                                    if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.75f, Screen.width * 0.19f, Screen.height * 0.1f), "Resume"))
                                    {
                                        ((PlayerScript)player.GetComponent(typeof(PlayerScript))).enabled = true;
                                        ShowQuit = false;
                                        Time.timeScale = 1f;
                                        Sounds.GamePaused(false);
                                    }


                                }
                            }

                            // HUD: the clock goes in slot 10 and turns red at 10 seconds or less;
                            // the points go in slot 11 except in GameMode 1.
                            GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width * 0.035f);

                            GUI.color = GUIColor;
                            if (TimeLeft <= 10)
                            {
                                GUI.color = Color.red;
                            }


                            GUI.Label(new Rect(Screen.width * GUIPositions[10].x, Screen.height * GUIPositions[10].y, Screen.width * GUISizes[10].x, Screen.height * GUISizes[10].y), TimeString);

                            GUI.color = GUIColor;
                            if (GameMode != 1)
                            {
                                GUI.Label(new Rect(Screen.width * GUIPositions[11].x, Screen.height * GUIPositions[11].y, Screen.width * GUISizes[11].x, Screen.height * GUISizes[11].y), PointsEarnedText);
                            }


                            GUI.color = OutC;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Draws the level progress bar and the exit buttons over a full-screen box. Its buttons are
    /// greyed out while the level-up icon or an error shows, before EnableAtTime, and while a
    /// rewarded ad is pending.
    /// </summary>
    public virtual void ShowExitScreen()
    {
        GUI.Box(new Rect(Screen.width * -0.1f, Screen.height * -0.1f, Screen.width * 1.2f, Screen.height * 1.2f), "");



        //LEVEL UP ICON xp bar
        if (ShowLevelUpTime > 0)
        {
            GUI.enabled = false;
        }

        if (RewardErrorMessage != "")
        {
            GUI.enabled = false;
        }

        GUI.DrawTexture(new Rect(Screen.width * 0.25f - Screen.height * 0.01f, Screen.height * 0.49f, Screen.width * 0.5f + Screen.height * 0.02f, Screen.height * 0.1f), blacktext);
        GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.width * 0.5f, Screen.height * 0.08f), greytext);
        GUI.Label(new Rect(Screen.width * 0.05f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f), "0");



        // The bar runs from the threshold already reached to the next one. At level index 1 that
        // is 14000 to 36000, a span of 22000; with XPCount at 25000, NeedMore is 11000 and the
        // middle label shows 11,000.
        int StartAcum = HaveSkillPoints * 10000 + 4000 * HaveSkillPoints * HaveSkillPoints;
        int EndAcum = (HaveSkillPoints + 1) * 10000 + 4000 * (HaveSkillPoints + 1) * (HaveSkillPoints + 1);
        int NeedMore = EndAcum - XPCount;
        EndAcum = EndAcum - StartAcum;
        GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f), EndAcum.ToString("n0"));
        // Fill width is 0.005*width per percent of the span, so a full span fills the 50%-wide
        // track; in the example above, 50% of the span gives a bar a quarter of the screen wide.
        float MW = Screen.width * 0.005f * ((100f / EndAcum) * (XPCount - StartAcum));
        // At the cap there is no next threshold, so the bar is drawn full.
        if (HaveSkillPoints == 30)
        {
            MW = Screen.width * 0.5f;
        }
        GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, MW, Screen.height * 0.08f), yeltext);

        GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.5f, Screen.width * 0.4f, Screen.height * 0.1f), (EndAcum - NeedMore).ToString("n0"));

        string endtext = "Earn another " + NeedMore.ToString("n0") + " XP to level up!";
        if (HaveSkillPoints == 30)
        {
            endtext = "You are already at max level.";

        }

        if (EarnedSkillPoint)
        {
            endtext = "You leveled up!";
        }
        GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.65f, Screen.width * 0.6f, Screen.height * 0.2f), endtext);


        string XpText = "XP earned: " + XPEarned.ToString("n0");
        if (WatchedAllRewarded)
        {
            XpText += " x2";
        }

        GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.2f), XpText);
        // The level is shown counting from 1, so zero thresholds reached reads "Level 1".
        GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.15f, Screen.width * 0.6f, Screen.height * 0.2f), "Level " + (HaveSkillPoints + 1));



        if (Time.time < EnableAtTime)
        {
            GUI.enabled = false;
        }

        float BackButtonX = 0.51f;

        // Without the Double XP button, "Back to menu" moves to the centre of the screen.
        if (AdsRemoved)
        {
            BackButtonX = 0.375f;
        }


        if (RewardedAdEnabled == false)
        {
            GUI.enabled = false;
        }


        if (GUI.Button(new Rect(Screen.width * BackButtonX, Screen.height * 0.85f, Screen.width * 0.25f, Screen.height * 0.1f), "Back to menu"))
        {

            // The interstitial is skipped when a rewarded ad was already requested this session.
            if ((!AdsRemoved) && (ShownRewarded == false))
            {
                if (Commercial)
                {
                    Commercial.GetComponent<NJAdScript>().RequestInterstitialShow();
                }
                TriedToLoadAd = false;
            }

            ShowAd = true;
            Exitting = true;
            TimeUp = false;
            Time.timeScale = 1f;
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }

        

        if (!AdsRemoved)
        {

            // Double XP is greyed out at the cap, where CalculateWinningsEtc would add nothing.
            if (HaveSkillPoints == 30)
            {
                GUI.enabled = false;
            }

            if (GUI.Button(new Rect(Screen.width * 0.24f, Screen.height * 0.85f, Screen.width * 0.25f, Screen.height * 0.1f), "Double XP    "))
            {

                // Turning RewardedAdEnabled off greys out the exit buttons until an ad callback
                // sets it back or the count-up leaves the scene.
                RewardedAdEnabled = false;


                ShowRewardedAd();
            }

            GUI.DrawTexture(new Rect(Screen.width * 0.485f - Screen.height * 0.09f, Screen.height * 0.855f, Screen.height * 0.09f, Screen.height * 0.09f), RewAdIcon);



        }




        // Re-enables the GUI so the level-up icon and the error box's Okay button work while the
        // buttons above are greyed out.
        GUI.enabled = true;




        if (ShowLevelUpTime > 0)
        {
            // In the first 2 of the 3 seconds, the icon fades in with alpha (3-t)*0.5 and grows
            // from 30% to 50% of screen width; at t = 2 it is half opaque and 40% wide. In the
            // last second it stays at 50%.
            if (ShowLevelUpTime > 1f)
            {
                Color LastC = GUI.color;
                float Lsize;
                Color NewC = GUI.color;
                NewC.a = (3 - ShowLevelUpTime) * 0.5f;
                GUI.color = NewC;
                Lsize = 0.3f + (3 - ShowLevelUpTime) * 0.1f;
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - (Screen.width * Lsize) * 0.5f, Screen.height * 0.5f - (Screen.width * Lsize) * 0.5f, (Screen.width * Lsize), (Screen.width * Lsize)), LevelUpIcon);

                GUI.color = LastC;
            }
            else
            {
                float Lsize = 0.5f;
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - (Screen.width * Lsize) * 0.5f, Screen.height * 0.5f - (Screen.width * Lsize) * 0.5f, (Screen.width * Lsize), (Screen.width * Lsize)), LevelUpIcon);

            }

        }



        // The error box is drawn last so it lies on top; Okay clears the message, which re-enables
        // the exit buttons.
        if (RewardErrorMessage != "")
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.height * 0.6f), blacktext);
            GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.22f, Screen.width * 0.4f, Screen.height * 0.15f), "Error");
            GUI.Label(new Rect(Screen.width * 0.31f, Screen.height * 0.35f, Screen.width * 0.38f, Screen.height * 0.3f), RewardErrorMessage);


            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.68f, Screen.width * 0.2f, Screen.height * 0.1f), "Okay"))
            {
                RewardErrorMessage = "";

            }
        }

    }
}
