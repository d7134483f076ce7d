using System.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlayerScript : MonoBehaviour
{
    /// <summary>
    /// Selects the input path. True reads Input axes and keys in GetHorAndVerInp, CheckForJump and
    /// CheckForTricks. False reads touches against the GUIPositions/GUISizes rectangles. OnGUI
    /// draws the touch buttons either way.
    /// </summary>
    public bool OnPC = true;
    /// <summary>
    /// Start replaces this value in GetExtraSkills with 290 plus 10 per Skills0 level. CheckForJump
    /// scales it by JumpPow (0.5 to 1.05), and ExtraJumpForBank uses it for slope lift.
    /// </summary>
    float JumpPower = 220;//jumppower
    /// <summary>
    /// Shared by every instance. GetOrLooseSpeed multiplies throttle by it, and coasting uses 6
    /// percent of it: 15 * 0.06 = 0.9 speed lost per second.
    /// </summary>
    static float Acceleration = 15;
    /// <summary>
    /// Degrees of yaw per second on the ground at full HorInp; with HorInp 0.5 the rider turns 50
    /// degrees per second.
    /// </summary>
    static float Handling = 100;
    /// <summary>
    /// Braking rate in GetOrLooseSpeed. At VerInp -1 Speed drops 50 per second; at the touch back
    /// button's -0.2 it drops 10.
    /// </summary>
    static float Break = 50;
    /// <summary>
    /// Soft speed cap; GetExtraSkills sets it to 18 + 0.9 per Skills4 level. Above it
    /// GetOrLooseSpeed bleeds speed. Slide entry clamps to it, and HandleSound uses Speed /
    /// TopSpeed as volume.
    /// </summary>
    float TopSpeed = 18;
    /// <summary>
    /// Degrees per second of Model yaw spin in the air at full HorInp; GetExtraSkills sets it to
    /// 350 + 15 per Skills2 level.
    /// </summary>
    float SpinSpeed = 350;
    /// <summary>
    /// Base half-width in degrees of the landing window around forward and fakie. Land widens it
    /// for the current landing and restores this value before returning.
    /// </summary>
    float AcceptAngle = 45;
    /// <summary>
    /// Rate passed to Quaternion.Lerp in RetOp: each frame moves Time.deltaTime * 2 of the way
    /// toward level.
    /// </summary>
    static float RetOpILuftFart = 2;

    [HideInInspector]
    public float Speed = 1;

    /// <summary>
    /// HorInp is smoothed through PrevHorInp. VerInp is the raw vertical axis on PC, or a fixed
    /// value (1 or -0.2) from the touch speed buttons.
    /// </summary>
    float HorInp;
    float VerInp;

    /// <summary>
    /// Layers hit by every raycast here: ground detection, wall checks, wall-ride distance and
    /// ground alignment.
    /// </summary>
    public LayerMask GroundMask;//raycast
    public bool Grounded;
    /// <summary>
    /// Update stores Grounded here at the end of each frame. The next frame uses it to detect
    /// landing (false to true, calls Land) and takeoff (true to false, resets air state).
    /// </summary>
    bool GroundLastFrame = true;

    public Transform Model;//change rotation on y axis of this

    Animator Anim;

    /// <summary>
    /// Origin for the forward raycasts in IsSlope and IsSlopeVert. Both toggle SlopeOffset between
    /// 0.2 and -0.2 on each call, so successive rays sample the left and right side of SlopeObj.
    /// </summary>
    public Transform SlopeObj;
    float SlopeOffset = 0.2f;

    /// <summary>
    /// Land makes the rider fall when PressTrick is set. SetTrickVar sets it, and the touch path of
    /// CheckForTricks clears it at the start of each frame.
    /// </summary>
    bool FlipVer, PressTrick;//set from other script

    /// <summary>
    /// Trick number currently held, 0 for none. Values 1 to 8 are the plain directions or keys 1-8,
    /// and 9 to 16 are the special set; values above 8 make PressingSpecial true.
    /// </summary>
    int PressingTrick = 0;
    bool PressingSpecial = false;

    /// <summary>
    /// One more than the TrickStates index of the animator state being scored, 0 when none. Update
    /// makes the rider fall if grounded while this holds any value other than 0, 19, 20, 32, 33 or
    /// 40 to 43.
    /// </summary>
    int CurrentTrick = 0;
    float CurrentTrickHeld = 0;

    /// <summary>
    /// Start hashes each name as "Base Layer.&lt;name&gt;" into TrickStates at the same index.
    /// PointsForTrick scans TrickStates and uses the matching index into TrickNames, TrickPoints
    /// and IsGrab.
    /// </summary>
    public string[] TrickStateNames = new string[20];
    int[] TrickStates = new int[51];

    /// <summary>
    /// Points collected since the current trick line began. PointsLabelUpdate shows it,
    /// EndTrickLine scores it, and ReleasePoints sets it back to 0.
    /// </summary>
    int TrickPointsThisFly = 0;

    /// <summary>
    /// Parallel per-trick tables. For indices 12 to 17, 30 and above 46, PointsForTrick parses the
    /// TrickNames entry as an integer index of the base trick whose name and points are used.
    /// </summary>
    public string[] TrickNames = new string[20];
    public int[] TrickPoints = new int[20];
    public bool[] IsGrab = new bool[20];

    /// <summary>
    /// Salto state. SaltoObj turns about its right axis by SaltoDir (1 forward, -1 back) in Update,
    /// SaltoRotated counts degrees of the current turn, SaltoDouble asks for one more 360, and
    /// SaltoTimes counts saltos for naming and turn speed.
    /// </summary>
    bool PressingFlipForw = false;
    bool PressingFlipBack = false;
    Transform SaltoObj;
    float SaltoSpeed = 350;
    float SaltoRotated = 0;
    float SaltoDir = 0;
    bool SaltoDouble = false;
    int SaltoTimes = 0;

    public Texture2D[] TrickTextures = new Texture2D[8];

    public Texture2D SelectText;

    public Texture2D JumpCircle1Text;
    public Texture2D JumpCircle2Text;
    public Texture2D JumpCircle3Text;
    public Texture2D JumpCircle4Text;
    /// <summary>
    /// Equals 1 when idle and drains 1 per second down to 0.45 while jump is held. The jump uses
    /// JumpPow = 1.5 - JumpCharge, so a tap gives 0.5 times JumpPower and a full 0.55-second hold
    /// gives 1.05 times.
    /// </summary>
    public float JumpCharge = 1;
    public Texture2D[] CircleHighLight = new Texture2D[6];
    public Texture2D FlipForwTexture;
    public Texture2D FlipBackTexture;

    [HideInInspector]
    public Vector2[] GUIPositions = new Vector2[16];
    [HideInInspector]
    public Vector2[] GUISizes = new Vector2[15];
    [HideInInspector]
    public Color GUIColor;

    static Vector3 CenterOfMass = new Vector3(0, -0.5f, 0);

    /// <summary>
    /// Read from PlayerPrefs in Start. VertAir uses it to choose which input cancels a vert air:
    /// jump not held when 0, pulling back otherwise.
    /// </summary>
    int ToFlyOut = 0;

    /// <summary>
    /// Comes from the IsCamFirstPerson pref. It selects eye-attached camera poses over a
    /// SmoothFollow camera, and makes Start hide the head and hats.
    /// </summary>
    bool FirstPerson = true;
    public Transform EyeTransform;
    Transform MainCam;
    Transform RagEye;

    public GameObject[] UnHoodedShirts = new GameObject[2];

    /// <summary>
    /// Previous smoothed HorInp; each frame keeps 85 percent of it and takes 15 percent of the new
    /// reading.
    /// </summary>
    float PrevHorInp;

    /// <summary>
    /// WallRideSide is 1 or -1, the side the wall raycast is cast to, and 0 when not wall riding.
    /// The animator WallRide integer mirrors it, or uses 2/-2 when riding fakie.
    /// </summary>
    bool WallRiding;
    int WallRideSide = 0;

    [HideInInspector]
    public Transform PointsLabel;
    public GameObject ptsPrefab;
    /// <summary>
    /// Live trick-name label for the current line. ChangeTrickName writes into it, and
    /// ReleaseTrickName hands it to StartMoving and clears this reference.
    /// </summary>
    Transform CurrentPtsPrefab;

    /// <summary>
    /// Time of the last takeoff or jump. Land uses the air time for its speed changes and to
    /// forgive landings within 0.5 seconds.
    /// </summary>
    float InAirSince;
    /// <summary>
    /// Signed degrees of Model yaw spun since takeoff, fed by FlipHorAndFlipVer. Its size decides
    /// half-spin points, the 2000-degree fall limit and the perfect-landing check in Land.
    /// </summary>
    float FlippedThisJump;
    /// <summary>
    /// Half spins of 180 degrees already paid 100 points each in this air; ChangeTrickName shows it
    /// times 180 as a prefix.
    /// </summary>
    float HalfFlipsScored;
    string CurTrickName = "";

    public Texture2D JumpTexture;
    public Texture2D SpecialTexture;
    public Texture2D SpecialSelect;
    public Texture2D ForwText;
    public Texture2D BackText;
    public Texture2D LeftText;
    public Texture2D RightText;
    public Texture2D Man1Text;
    public Texture2D Man2Text;

    /// <summary>
    /// Highlight state for OnGUI: FingerOnSpeed 1 is forward and 2 back; FingerOnTurn 1 is left and
    /// 2 right; 0 means none.
    /// </summary>
    int FingerOnSpeed;
    int FingerOnTurn;

    float LastY;

    SoundScript Sounds;
    /// <summary>
    /// Time of the last nose-down landing speed bonus in Land, which allows at most one bonus per
    /// second.
    /// </summary>
    float LastLandSpeedAdd;

    string SpeedText = "0";
    int LastSpeed = 50;
    string TricksInLineText;

    bool RaycastFlag;
    bool RaycastFlag2;

    /// <summary>
    /// Runs as a coroutine. It caches components, hashes trick states and reads prefs, then yields
    /// one frame. After the yield it looks up the BalanceMeter under the main camera and sets up
    /// the camera mode, skills and mute.
    /// </summary>
    public virtual IEnumerator Start()
    {

        Anim = (Animator)Model.GetComponent(typeof(Animator));

        FirstPerson = PlayerPrefs.GetInt("IsCamFirstPerson") > 0;

        _ScreenWidth = Screen.width;
        _ScreenHeight = Screen.height;

        _rigidbody = GetComponent<Rigidbody>();
        _transform = transform;
        // SaltoObj must be a direct child. Update rotates it for saltos, and GetModelRot and
        // ResetSalto rely on Model turning with it.
        SaltoObj = _transform.Find("SaltoObj");

        // Fills TrickStates only for the indices that TrickStateNames covers.
        for (int i = 0; i < TrickStateNames.Length; i++)
        {
            TrickStates[i] = Animator.StringToHash("Base Layer." + TrickStateNames[i]);
        }

        _rigidbody.centerOfMass = CenterOfMass;


        Sounds = (SoundScript)_transform.Find("Sounds").GetComponent(typeof(SoundScript));
        // Looked up by its exact clone name. The MenuToMap on it receives points, falls, challenge
        // results and trick names, so it must exist before any of those calls.
        MenToMap = GameObject.Find("MenuToMapPfb(Clone)").transform;

        // 0 steers by tilting the device, 1 by on-screen left and right buttons (see
        // GetHorAndVerInp and OnGUI).
        ControlWith = PlayerPrefs.GetInt("ControlWith");

        ToFlyOut = PlayerPrefs.GetInt("ToFlyOut");

        MainCam = GameObject.FindGameObjectWithTag("MainCamera").transform;


        // Waits one frame. Until it resumes, BalanceMeter and BalanceFront are still null, and
        // methods such as Fall, Slide and BalanceCalc dereference them.
        yield return null;
        BalanceMeter = GameObject.FindGameObjectWithTag("MainCamera").transform.Find("BalanceMeter");
        BalanceFront = BalanceMeter.Find("BalanceFront");
        BalanceMeter.gameObject.SetActive(false);


        // First-person setup puts the camera on the eye and hides the head and every object tagged
        // HatTag. It also swaps any active hooded chest mesh for its unhooded counterpart.
        if (FirstPerson)
        {
            FirstPersonCamSetup();


            Model.Find("Head").gameObject.SetActive(false);
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("HatTag"))
            {
                obj.SetActive(false);
            }
            GameObject TempGo = Model.Find("Chest-Hood").gameObject;
            if (TempGo && TempGo.active)
            {
                TempGo.SetActive(false);
                UnHoodedShirts[0].SetActive(true);
            }
            TempGo = Model.Find("Chest-NewHoodie").gameObject;
            if (TempGo && TempGo.active)
            {
                TempGo.SetActive(false);
                UnHoodedShirts[1].SetActive(true);
            }
        }
        else
        {
            // Third-person setup makes an empty child, placed CamTargetX to the side, the
            // SmoothFollow target. Distance, height and damping come from prefs.
            GameObject Cam = new GameObject();
            Cam.transform.parent = _transform;
            Cam.transform.position = _transform.position;
            Cam.transform.rotation = _transform.rotation;
            float Targ = PlayerPrefs.GetFloat("CamTargetX");
            Cam.transform.position = Cam.transform.position + (_transform.right * Targ);

            ((SmoothFollow)MainCam.GetComponent(typeof(SmoothFollow))).target = Cam.transform;

            Targ = PlayerPrefs.GetFloat("CamDistance");
            ((SmoothFollow)MainCam.GetComponent(typeof(SmoothFollow))).distance = Targ;
            Targ = PlayerPrefs.GetFloat("CamHeight");
            ((SmoothFollow)MainCam.GetComponent(typeof(SmoothFollow))).height = Targ;
            Targ = PlayerPrefs.GetFloat("CamDamping");
            ((SmoothFollow)MainCam.GetComponent(typeof(SmoothFollow))).heightDamping = Targ;
            ((SmoothFollow)MainCam.GetComponent(typeof(SmoothFollow))).rotationDamping = Targ;
        }


        // Overwrites the field defaults with the skill-derived values.
        GetExtraSkills();

        if (PlayerPrefs.GetInt("Mute") == 1)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
    }



    /// <summary>
    /// Disables SmoothFollow and parents the camera to EyeTransform. It is skipped during a fall,
    /// so the ragdoll camera set by SetCamRagDoll stays.
    /// </summary>
    public virtual void FirstPersonCamSetup()
    {
        if (Falling)
            return;
        ((SmoothFollow)MainCam.GetComponent(typeof(SmoothFollow))).enabled = false;
        MainCam.position = EyeTransform.position;
        MainCam.parent = EyeTransform;

        SetCamFirstPerson();
    }

    /// <summary>
    /// Picks one of two fixed local poses under EyeTransform. The turned pose is used when
    /// RunningFakie and the rider is grounded, sliding or wall riding; otherwise the default pose
    /// is used. Skipped while Falling.
    /// </summary>
    public virtual void SetCamFirstPerson()
    {
        if (Falling)
            return;
        MainCam.localPosition = new Vector3(0, 0.1f, -0.246f);
        MainCam.localEulerAngles = new Vector3(27, 0, 0);
        if (RunningFakie)
        {
            if (Grounded || Sliding || (!Grounded && WallRiding))
            {
                MainCam.localPosition = new Vector3(-0.014f, 0.014f, -0.119f);
                MainCam.localEulerAngles = new Vector3(42.5f, 275.16f, 336.22f);
            }
        }
    }

    /// <summary>
    /// Moves and parents the camera to the ragdoll's eye, 0.15 higher, with the eye's rotation.
    /// Needs RagEye, which DoRagDoll sets only in first-person mode.
    /// </summary>
    public virtual void SetCamRagDoll()
    {
        MainCam.position = RagEye.position;
        MainCam.parent = RagEye;

        MainCam.position = RagEye.position;
        Vector3 TempPos = MainCam.position;
        TempPos.y += 0.15f;
        MainCam.position = TempPos;
        MainCam.rotation = RagEye.rotation;
    }


    /// <summary>
    /// Each Skills level from PlayerPrefs shifts a base value linearly, and a missing key reads as
    /// 0. Example: Skills0 = 3 gives JumpPower 320, Skills1 = 5 gives SkillsVertAir 2.45, and
    /// Skills3 = 4 gives SkillsBalance 1.9.
    /// </summary>
    public virtual void GetExtraSkills()
    {
        int GetExtra = PlayerPrefs.GetInt("Skills0");
        JumpPower = 290 + (GetExtra * 10);

        GetExtra = PlayerPrefs.GetInt("Skills1");
        SkillsVertAir = 3 - (GetExtra * 0.11f);

        GetExtra = PlayerPrefs.GetInt("Skills2");
        SpinSpeed = 350 + (GetExtra * 15);

        GetExtra = PlayerPrefs.GetInt("Skills3");
        SkillsBalance = 2.5f - (GetExtra * 0.15f);

        GetExtra = PlayerPrefs.GetInt("Skills4");
        TopSpeed = 18 + (GetExtra * 0.9f);

        GetExtra = PlayerPrefs.GetInt("Skills5");

        SaltoSpeed = 390 + (GetExtra * 20);

    }

    /// <summary>
    /// Sets an animator bool after 0.1 seconds; it must be started with StartCoroutine.
    /// </summary>
    public virtual IEnumerator AnimBool(string str, bool val)
    {
        yield return new WaitForSeconds(0.1f);
        Anim.SetBool(str, val);
    }

    /// <summary>
    /// Replaces the animated model with a RagDollPfb instance in the same pose. Visible outfit
    /// children are switched on by matching name, bone poses are copied, and rigidbodies get a
    /// forward push proportional to Speed.
    /// </summary>
    public virtual void DoRagDoll()
    {
        Component[] OldRigs = Model.Find("rig/root").transform.GetComponentsInChildren(typeof(Transform));
        Transform OldSteer = Model.Find("rig/ScootSteer_0").transform;

        Transform NewRagDoll = Instantiate(RagDollPfb, Model.position, Model.rotation).transform;

        if (FirstPerson)
        {
            RagEye = NewRagDoll.Find("rig/root/ORG-hips/ORG-spine/ORG-chest/ORG-neck/Eyes");
        }

        // Enables each ragdoll child whose name matches an active non-rig child of Model, so the
        // ragdoll wears the same outfit pieces. The ragdoll must have a child for every such name.
        for (int i = 0; i < Model.childCount; i++)
        {
            if (Model.GetChild(i).gameObject.activeInHierarchy && !Model.GetChild(i).name.Equals("rig"))
            {
                NewRagDoll.Find(Model.GetChild(i).name).gameObject.SetActive(true);
            }
        }


        if (FirstPerson)
        {
            SetCamRagDoll();
        }


        Model.gameObject.SetActive(false);

        Component[] NewRigs = NewRagDoll.Find("rig/root").transform.GetComponentsInChildren(typeof(Transform));
        // Pairs transforms by index, so the ragdoll's rig/root hierarchy must list its transforms
        // in the same order as Model's and have at least as many. Each paired rigidbody gets 200 *
        // Speed along the rider's forward; at Speed 10 that is a force of 2000.
        for (int i = 0; i < OldRigs.Length; i++)
        {
            NewRigs[i].transform.position = OldRigs[i].transform.position;
            NewRigs[i].transform.rotation = OldRigs[i].transform.rotation;
            if (NewRigs[i].GetComponent<Rigidbody>())
            {
                NewRigs[i].GetComponent<Rigidbody>().AddForce((_transform.forward * 200 * Speed));
            }
        }



        // The rig/Scooter body gets a larger push of 250 * Speed.
        NewRagDoll.Find("rig/Scooter").GetComponent<Rigidbody>().AddForce((_transform.forward * 250 * Speed));

        // Re-parents helper bones onto the thighs, upper arms and hips, so they follow those
        // physics bones instead of staying under rig/root.
        NewRagDoll.Find("rig/root/MCH-hips_rh_ns_ch").parent = NewRagDoll.Find("rig/root/ORG-hips/ORG-thigh_L");
        NewRagDoll.Find("rig/root/MCH-hips_rh_ns_ch_001").parent = NewRagDoll.Find("rig/root/ORG-hips/ORG-thigh_R");

        NewRagDoll.Find("rig/root/MCH-shoulder_rh_ns_ch_L").parent = NewRagDoll.Find("rig/root/ORG-hips/ORG-spine/ORG-chest/ORG-shoulder_L/ORG-upper_arm_L");
        NewRagDoll.Find("rig/root/MCH-shoulder_rh_ns_ch_R").parent = NewRagDoll.Find("rig/root/ORG-hips/ORG-spine/ORG-chest/ORG-shoulder_R/ORG-upper_arm_R");
        //upperhand

        NewRagDoll.Find("rig/root/DEF-hips").parent = NewRagDoll.Find("rig/root/ORG-hips");



        // Copies the rig/Scooter body and steering poses from the animated model.
        NewRagDoll.Find("rig/Scooter/ScootBody_0").position = Model.Find("rig/ScootBody_0").position;
        NewRagDoll.Find("rig/Scooter/ScootBody_0").rotation = Model.Find("rig/ScootBody_0").rotation;

        NewRagDoll.Find("rig/Scooter/ScootSteer_0").position = OldSteer.position;
        NewRagDoll.Find("rig/Scooter/ScootSteer_0").rotation = OldSteer.rotation;

    }


    bool Falling;
    bool RunningFakie = false;
    /// <summary>
    /// 0 for no manual; 1 and 2 for the two manual variants (keys R and T, or the lower and upper
    /// halves of the manual button). Mirrored in the animator Manual integer.
    /// </summary>
    int Manual = 0;

    /// <summary>
    /// Common crash routine. It clears animator parameters, optionally spawns the ragdoll, and
    /// discards the trick line without scoring. It resets slide, wall-ride, vert and salto state
    /// and Speed, then after a delay restores the model and clears Falling.
    /// </summary>
    public virtual IEnumerator Fall(bool rag)
    {

        // Falling stays true for the whole routine, so a second call during a fall returns
        // immediately.
        if (Falling)
            yield break;

        Anim.SetFloat("Turn", 0);
        Anim.SetFloat("Speed", 0);
        Anim.SetBool("Fly", false);
        Anim.SetInteger("Trick", 0);
        Anim.SetInteger("Slide", 0);
        Anim.SetInteger("Manual", 0);
        Manual = 0;
        Anim.Play("SitIdle");


        if (rag)
        {
            DoRagDoll();
        }





        // Challenge counters are cleared before EndTrickLine(false). That call colours any points
        // label red and drops the points without calling MenuToMap.AddPoints.
        ChallengeReset();

        RunningFakie = false;
        BalanceMeter.gameObject.SetActive(false);
        Falling = true;
        ReleaseTrickName();

        ResetVariety();

        EndTrickLine(false, false, 1);

        Balance = 0;
        BalanceSpeed = 0.4f;

        CurrentTrick = 0;

        // Physics is re-enabled in case the fall began in a kinematic phase such as a slide or
        // vert air.
        _rigidbody.isKinematic = false;
        JumpCharge = 1;
        WallRiding = false;
        WallRideSide = 0;
        Anim.SetInteger("WallRide", WallRideSide);
        VertPoint = Vector3.zero;
        ResetSalto();

        Model.localEulerAngles = Vector3.zero;
        Speed = 0;

        // Ragdoll case: MenuToMap.Fallen is called. After 1.5 seconds the model and first-person
        // camera return, and the ragdoll is destroyed by its clone name.
        if (rag)
        {
            ((MenuToMap)MenToMap.GetComponent(typeof(MenuToMap))).Fallen();

            yield return new WaitForSeconds(1.5f);
            Model.gameObject.SetActive(true);
            Falling = false;

            if (FirstPerson)
            {
                FirstPersonCamSetup();
            }


            Destroy(GameObject.Find("RagDollPfb(Clone)"));
        }
        else
        {
            // A non-ragdoll third-person fall blinks the model five times at 0.1-second intervals.
            // Starting visible, five toggles leave it hidden, so the model is shown again after
            // the branch.
            if (!FirstPerson)
            {
                for (int i = 0; i < 5; i++)
                {
                    Model.gameObject.SetActive(!Model.gameObject.activeInHierarchy);
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }
        Model.gameObject.SetActive(true);
        Falling = false;
    }

    /// <summary>
    /// Puts the rider onto a coping edge (from) as a slide. It checks timing and approach angle,
    /// turns the root along the edge and snaps Model to 0 or 180. The final position and model yaw
    /// go to MoveTowards through LockWantedPos, LockWantedRot and LockForMove = 1.
    /// </summary>
    public virtual void VertSlide(Transform from, bool fromramp, float angle)
    {
        // While a lock-in glide is running, a new edge is accepted only if the rider is already
        // sliding.
        if (LockForMove > 0 && !Sliding)
        {
            return;
        }
        // Ignores the edge for 0.4 seconds after jumping off a slide, so the rider is not caught
        // again at once.
        if (JumpFrom == 1 && Time.time - JumpTime < 0.4f)
            return;
        // A nonzero VertPoint means a vert air is already running.
        if (VertPoint != Vector3.zero)
            return;
        //allready off ramp

        if (Falling)
            return;

        if (!fromramp && Grounded)
            return;

        // Requires 0.4 seconds since the last vert air ended.
        if (Time.time < LastVertTime + 0.4f)
            return;

        // Reaching the edge partway through a salto, or with a double salto pending, is a crash.
        // Under 30 or over 330 degrees counts as finished.
        if (SaltoDouble || (SaltoRotated > 30 && SaltoRotated < 330))
        {
            StartCoroutine(Fall(true));
            return;

        }

        ResetSalto();

        // Relative yaw wrapped into -180 to 180. For example, 350 - 10 = 340 wraps to -20, which
        // picks LeftRight = -1.
        float Angle = _transform.eulerAngles.y - from.eulerAngles.y;

        if (Angle > 180)
            Angle -= 360;
        if (Angle < -180)
            Angle += 360;
        int LeftRight = 1;
        if (Angle < 0)
            LeftRight = -1;



        // A side entry (not from the ramp) needs the rider's heading, flattened to the edge's
        // tilt, within 35 degrees of the edge direction on the chosen side; otherwise the edge is
        // ignored.
        if (!fromramp)
        {
            Vector3 SideDir = from.right;
            if (LeftRight < 0)
            { SideDir = (from.right * -1); }


            Vector3 MyDir = _transform.forward;
            MyDir.y = SideDir.y;
            MyDir = MyDir.normalized;

            Angle = Vector3.Angle(MyDir, SideDir);
            if (Angle > 35)
                return;
        }

        // Touching the edge during an animator trick, or with a trick number still set in the
        // animator, throws the rider off with FallOffSlide.
        if (DoingTrick() || (Anim.GetInteger("Trick")) != 0)
        {
            FallOffSlide(1);
            return;
        }

        // PrevSlide is non-null when chaining from one slide object to another. In that case the
        // fly animation, slide sound and balance meter are left as they are.
        Transform PrevSlide = Sliding;

        if ((!PrevSlide) && !IsState(FlyState))
        {
            Anim.SetBool("Fly", true);
            Anim.Play("Fly");
        }


        if (!PrevSlide)
        {

            Sounds.SlideLoop(true);

            BalanceMeter.gameObject.SetActive(true);
            BalanceMeter.localPosition = BalanceMeterPos[0];
            BalanceMeter.localEulerAngles = BalanceMeterEul[0];
            ReleaseTrickName();

            FlippedThisJump = 0;
        }

        Sliding = from;

        _rigidbody.isKinematic = true;

        Vector3 My = _transform.position;
        My.y = from.position.y;

        // Loc is the left end of the edge's box collider, half its x size from its centre. The
        // target lies along from.right at the rider's distance from that end, raised 0.65 so the
        // rider sits on top.
        Vector3 Loc = from.position;
        Loc = Loc + (from.right * -1 * (from.GetComponent(typeof(BoxCollider)) as BoxCollider).size.x / 2);

        float dist = Vector3.Distance(My, Loc);
        Vector3 CollEnd = Loc + (from.right * dist);
        if (((CopingScript)from.GetComponent(typeof(CopingScript))).AmICorner)
        {
            CollEnd = CollEnd + (from.forward * 0.1f);
        }
        CollEnd.y = CollEnd.y + 0.65f;
        // Turns the root to face along the edge toward LeftRight. Model is then squared to 0 or
        // 180 depending on which way it was facing.
        _transform.LookAt(_transform.position + (from.right * LeftRight), Vector3.up);

        if ((Model.localEulerAngles.y > 90 && Model.localEulerAngles.y < 270) || (Model.localEulerAngles.y < -90 && Model.localEulerAngles.y > -270))
        {
            Model.localEulerAngles = new Vector3(0, 180, 0);
        }
        else
        {
            Model.localEulerAngles = Vector3.zero;
        }


        Grounded = false;
        GroundLastFrame = false;

        // Slide 1 is the forward pose and Slide 2 the switch pose; LockWantedRot makes MoveTowards
        // hold the Model at the matching yaw.
        if (Model.localEulerAngles == Vector3.zero)
        {
            Anim.SetInteger("Slide", 1);
            LockWantedRot = 0;
        }
        else
        {
            Anim.SetInteger("Slide", 2);
            LockWantedRot = 180;
        }

        LockWantedPos = CollEnd;
        LockForMove = 1;

        // SlideDist is half the edge's x size plus 1.5 around the edge's position. Update ends the
        // slide once the rider is farther than that from SlidePos.
        SlideDist = (from.GetComponent(typeof(BoxCollider)) as BoxCollider).size.x * 0.5f;
        SlidePos = from.position;
        SlideDist += 1.5f;

    }

    /// <summary>
    /// Launches a vert air from a ramp lip while grounded. It stands the rider up along
    /// from.forward, works out which way the heading leans, and hands steep sideways approaches to
    /// VertSlide. Otherwise it sets VertPoint (apex) and LandPoint (to the side), which MoveOnVert
    /// follows kinematically.
    /// </summary>
    public virtual void VertAir(Transform from)
    {

        float angle = 0;
        // The early returns leave the rider untouched, so a rejected call changes nothing.
        if (LockForMove > 0) return;
        if (!Grounded)
            return;

        //allready off ramp
        if (VertPoint != Vector3.zero)
            return;

        if (Time.time < LastVertTime + 0.5f)
            return;

        // A manual in progress is scored as a landed line before the air starts.
        if (Manual != 0)
        {
            Manual = 0;
            Anim.SetInteger("Manual", 0);
            EndTrickLine(true, false, 1);
        }

        HitVertPoint = false;

        BalanceMeter.gameObject.SetActive(false);
        Manual = 0;
        Anim.SetInteger("Manual", 0);

        //what angle should he point
        _transform.rotation = Quaternion.FromToRotation(_transform.up, from.forward) * _transform.rotation;


        //how is angle of himself compared to my angle
        angle = Vector3.Angle(from.up, _transform.forward);


        // Temporary transform that rotates the ramp's frame by +angle and then -angle about
        // from.forward. Whichever resulting up vector lies nearer the rider's forward shows which
        // way the rider leans along the lip.
        Transform Tempo = new GameObject().transform;//temp object to get left and right angles for where the skater is pointing, not where the ramp is pointing
        Tempo.position = _transform.position;
        Tempo.rotation = from.rotation;//inherit from ramp
        Tempo.RotateAround(Tempo.position, from.forward, angle);//rotate the angle


        Vector3 OnePos = _transform.position + (Tempo.up * 3);//position in front of skater with the correct angle
        Tempo.rotation = from.rotation;
        Tempo.RotateAround(Tempo.position, from.forward, -angle);

        Vector3 TwoPos = _transform.position + (Tempo.up * 3);//position in front of skater with the correct angle left/right


        Vector3 ForPos = _transform.position + (_transform.forward * 3);//skaters forward


        float distOne = Vector3.Distance(ForPos, OnePos);
        float distTwo = Vector3.Distance(ForPos, TwoPos);

        float LeftRight = 1;
        // When the +angle candidate is nearer or equally near, the angle is negated and the air
        // goes to the left (LeftRight -1).
        if (distOne <= distTwo)
        {
            angle = -angle;
            LeftRight = -1;
        }

        Destroy(Tempo.gameObject);




        // More than 40 degrees off straight up in either direction turns the lip into a slide
        // rather than an air.
        if (angle > 40)
        {
            Destroy(Tempo.gameObject);
            VertSlide(from, true, angle);
            return;
        }
        if (angle < -40)
        {
            Destroy(Tempo.gameObject);
            VertSlide(from, true, angle);
            return;
        }


        // Steps 0.3 off the ramp along from.forward before computing the apex.
        _transform.position = _transform.position + (from.forward * 0.3f);
        // Apex distance grows with speed: Speed 12 with SkillsVertAir 3 puts VertPoint 12 / 3 + 1
        // = 5 units along the rider's forward.
        Vector3 TempVert = _transform.position;
        TempVert += (_transform.forward * (((Speed / SkillsVertAir) + 1)));
        VertPoint = TempVert;

        //find horpoint

        Vector3 VertPointfake = VertPoint;
        VertPointfake.y = _transform.position.y;
        float currentdist = Vector3.Distance(_transform.position, VertPointfake);

        // LandPoint lies sideways along the lip at twice the horizontal distance to the apex, 0.5
        // lower. A 4-unit horizontal distance lands 8 units to the side.
        LandPoint = _transform.position + (from.right * LeftRight * currentdist * 2);
        LandPoint.y = LandPoint.y - 0.5f;

        _rigidbody.isKinematic = true;
        Anim.SetBool("Fly", true);
        // On corner copings, the apex and landing points are rotated about the rider by an angle
        // scaled to the landing distance. Example: CornerAngle 45 with LeftRight 1 gives 90 - 45 =
        // 45. A 4.5-unit landing distance gives 4, so the turn is 45 / 7 * 4, about 25.7 degrees.
        float corangle = ((CopingScript)from.GetComponent(typeof(CopingScript))).CornerAngle;
        if (corangle > 0)
        {
            GameObject Vert = new GameObject();
            Vert.transform.position = VertPoint;
            GameObject Land = new GameObject();
            Land.transform.position = LandPoint;
            GameObject Skate = new GameObject();
            Skate.transform.position = _transform.position;

            // The three markers are parented to a pivot at the rider, so one rotation moves
            // VertPoint and LandPoint together. The pivot and its children are destroyed
            // afterwards.
            GameObject Parent = new GameObject();//temp object
            Parent.transform.position = Skate.transform.position;

            Vert.transform.parent = Parent.transform;
            Land.transform.parent = Parent.transform;
            Skate.transform.parent = Parent.transform;





            float corSkate = corangle;//direction to rotate
            if (LeftRight > 0)
            {
                corSkate = 90 - corangle;
            }

            // The scaling distance is clamped to 0..7, so the full corner angle applies only for
            // landing distances of 7.5 or more.
            currentdist = Vector3.Distance(_transform.position, LandPoint);
            currentdist -= 0.5f;
            if (currentdist < 0)
                currentdist = 0;
            if (currentdist > 7)
                currentdist = 7;

            corSkate = ((corSkate / 7) * currentdist);


            Parent.transform.Rotate(Vector3.up * corSkate * -LeftRight, Space.World);
            _transform.Rotate(Vector3.up * corSkate * -LeftRight, Space.World);

            VertPoint = Vert.transform.position;
            LandPoint = Land.transform.position;
            Destroy(Parent);
        }

        // Cancel rule. With ToFlyOut 0 the air is dropped while JumpCharge is still 1, and
        // JumpCharge drops below 1 while jump is held. Otherwise the air is dropped when the rider
        // pulls back. Dropping clears the points, restores physics, stamps LastVertTime and tilts
        // the rider 30 degrees.
        if (ToFlyOut == 0)
        {
            if (JumpCharge >= 1)
            {
                HitVertPoint = false;
                VertPoint = Vector3.zero;
                LandPoint = Vector3.zero;
                _rigidbody.isKinematic = false;
                LastVertTime = Time.time;
                _transform.Rotate(Vector3.right * 30);
                return;
            }
        }
        else
        {
            if (VerInp < 0)
            {
                HitVertPoint = false;
                VertPoint = Vector3.zero;
                LandPoint = Vector3.zero;
                _rigidbody.isKinematic = false;
                LastVertTime = Time.time;
                _transform.Rotate(Vector3.right * 30);
                return;
            }
        }


    }



    /// <summary>
    /// Returns which side targetDir lies on relative to fwd around up: 1 for right, -1 for left, 0
    /// when parallel. In Unity's left-handed axes, Cross(forward, right) points up, so fwd =
    /// forward and targetDir = right gives 1.
    /// </summary>
    public static float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
    {
        float dir = Vector3.Dot(Vector3.Cross(fwd, targetDir), up);
        if (dir > 0f)
        {
            return 1f;
        }
        else if (dir < 0f)
        {
            return -1f;
        }
        else
        {
            return 0f;
        }
    }

    /// <summary>
    /// Fills HorInp and VerInp plus the FingerOn highlight flags on each call. PC reads the
    /// Horizontal and Vertical axes. Touch reads device tilt (ControlWith 0) or left and right
    /// buttons (ControlWith 1), and fixed values from the speed buttons.
    /// </summary>
    public virtual void GetHorAndVerInp()
    {

        if (OnPC)
        {
            HorInp = Input.GetAxis("Horizontal");
            VerInp = Input.GetAxis("Vertical");

            // Exponential smoothing: from rest at full right the value goes 0.15, 0.2775, 0.386
            // over three frames.
            HorInp = (HorInp * 0.15f) + (PrevHorInp * 0.85f);
            PrevHorInp = HorInp;

            if (VerInp == 0)
                FingerOnSpeed = 0;

            if (VerInp > 0)
                FingerOnSpeed = 1;

            if (VerInp < 0)
                FingerOnSpeed = 2;

            if (HorInp == 0)
                FingerOnTurn = 0;

            if (HorInp > 0)
                FingerOnTurn = 2;

            if (HorInp < 0)
                FingerOnTurn = 1;
        }
        else
        {
            //phone
            if (ControlWith == 0)
            {
                //to tilt
                HorInp = Input.acceleration.x;
                // Tilt is tripled and clamped, so about a third of gravity sideways already reads
                // as full steering.
                HorInp = Mathf.Clamp(HorInp * 3, -1, 1);

                HorInp = (HorInp * 0.15f) + (PrevHorInp * 0.85f);
                PrevHorInp = HorInp;
            }
            // Touch highlights are rebuilt from scratch every frame.
            FingerOnSpeed = 0;
            FingerOnTurn = 0;

            bool PressingOnSpeedButton = false;
            bool AnySteer = false;


            if ((Input.touchCount > 0))
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Vector2 Pos = Input.GetTouch(i).position;
                    // Touch positions count from the bottom and GUI rectangles from the top, so y
                    // is flipped before Contains.
                    Pos.y = Screen.height - Pos.y;

                    // Rectangle heights use the screen width like the widths do, matching how
                    // OnGUI draws the same buttons.
                    Rect OnSpeed = new Rect(_ScreenWidth * GUIPositions[4].x, _ScreenHeight * GUIPositions[4].y, _ScreenWidth * GUISizes[4].x, _ScreenWidth * GUISizes[4].y);
                    if (OnSpeed.Contains(Pos))
                    {
                        FingerOnSpeed = 1;//forw
                        VerInp = 1;
                        PressingOnSpeedButton = true;
                    }
                    Rect OnBack = new Rect(_ScreenWidth * GUIPositions[5].x, _ScreenHeight * GUIPositions[5].y, _ScreenWidth * GUISizes[5].x, _ScreenWidth * GUISizes[5].y);
                    if (OnBack.Contains(Pos))
                    {
                        FingerOnSpeed = 2;
                        // Touch braking gives only -0.2, which GetOrLooseSpeed turns into 10 per
                        // second of slowing.
                        VerInp = -0.2f;
                        PressingOnSpeedButton = true;
                    }
                    if (ControlWith == 1)
                    {
                        Rect OnLeft = new Rect(_ScreenWidth * GUIPositions[6].x, _ScreenHeight * GUIPositions[6].y, _ScreenWidth * GUISizes[6].x, _ScreenWidth * GUISizes[6].y);
                        if (OnLeft.Contains(Pos))
                        {
                            FingerOnTurn = 1;
                            if (HorInp > 0)
                                HorInp = 0;

                            // Each frame a steer button is held ramps HorInp 3 per second toward
                            // -1 or 1, restarting from 0 if it pointed the other way, so full lock
                            // takes a third of a second.
                            HorInp -= (Time.deltaTime * 3);
                            if (HorInp < -1) HorInp = -1;
                            AnySteer = true;
                        }
                        Rect OnRight = new Rect(_ScreenWidth * GUIPositions[7].x, _ScreenHeight * GUIPositions[7].y, _ScreenWidth * GUISizes[7].x, _ScreenWidth * GUISizes[7].y);
                        if (OnRight.Contains(Pos))
                        {
                            FingerOnTurn = 2;
                            if (HorInp < 0)
                                HorInp = 0;

                            HorInp += (Time.deltaTime * 3);
                            if (HorInp > 1) HorInp = 1;
                            AnySteer = true;
                        }
                    }
                }
            }
            // With button steering, lifting both fingers centres the steering at once; tilt
            // steering keeps its smoothed value.
            if (ControlWith == 1 && !AnySteer)
            {
                HorInp = 0;

            }
            // With no finger on either speed button the vertical input is zero, so releasing
            // forward starts coasting.
            if (!PressingOnSpeedButton)
                VerInp = 0;
        }
    }


    /// <summary>
    /// Adds slope-specific push to a jump. On a sideways bank it pushes outward and yaws the rider;
    /// on a steep upward slope at low speed it lifts the rider and takes speed away. Angles come
    /// from local Euler angles wrapped to -180..180.
    /// </summary>
    public virtual void ExtraJumpForBank()
    {
        float angle = _transform.localEulerAngles.z;
        if (angle > 180)
            angle -= 360;

        float frontangle = _transform.localEulerAngles.x;
        if (frontangle > 180)
            frontangle -= 360;


        float particularangle = angle;//left/right angle IF not goingintowater
        if (particularangle < 0)
        {
            particularangle *= -1;
        }
        float TempAngle = frontangle;
        if (TempAngle < 0)
        {
            TempAngle *= -1;
        }

        // Bank case: roll over 25 degrees and larger than pitch. Example: roll 40 and pitch 10
        // give a push of mass * 350 * 0.4 = 140 * mass along the flattened up vector and a
        // 10-degree yaw.
        if (particularangle > 25 && particularangle > TempAngle)
        {

            Vector3 MyDir = _transform.up;
            MyDir.y = 0;
            MyDir = MyDir.normalized;


            float AngleForce = particularangle / 100;

            _rigidbody.AddForce(MyDir *_rigidbody.mass* 350 * AngleForce);


            float RotatePower = -1;
            if (angle < 0)
                RotatePower = 1;



            // The yaw equals the absolute pitch, limited to 30 degrees, and turns against the
            // roll.
            float CapRotatePower = TempAngle;
            if (CapRotatePower > 30)
            {
                CapRotatePower = 30;
            }

            _transform.Rotate(Vector3.up * CapRotatePower * RotatePower, Space.World);
        }
        //for up
        //REMEMBER NEGATIVE IS UP ON FRONTANGLE ~!!!
        else if (((frontangle < -70 && Speed < 20)) || ((frontangle < -50 && Speed < 15)) || ((frontangle < -25 && Speed < 10)) || ((frontangle < -15 && Speed < 5)))
        {
            // Sets LastTranny half a second back, so any running Trannying phase ends at Update's
            // next check.
            LastTranny = Time.time - 0.5f;
            // For pitch beyond -50, the rider is backed off 0.3 and raised 0.3, velocity is
            // cleared, and two forces apply. Example: Speed 8 and JumpPower 300 give FloatPowerUp
            // = 7 + 3.2 * 0.6 = 8.92, an upward force of about 268 * mass.
            if (frontangle < -50)
            {
                _transform.Translate(Vector3.forward * -0.3f);
                _transform.Translate(Vector3.up * 0.3f);

                _rigidbody.velocity = Vector3.zero;

                Vector3 MyDir = _transform.up;
                MyDir.y = 0;
                MyDir = MyDir.normalized;


                float UpForce = TempAngle / 100;

                _rigidbody.AddForce(MyDir * _rigidbody.mass * 350 * UpForce);


                float FloatPowerUp = 7 + Speed / 2.5f * (0.2f * (JumpPower / 100));


                _rigidbody.AddForce(Vector3.up * 30 * FloatPowerUp * _rigidbody.mass);
            }
            else
            {
                // Milder slopes get a plain upward force of JumpPower / 2.5, which is 120 * mass
                // at JumpPower 300.
                _rigidbody.AddForce(Vector3.up * JumpPower / 2.5f * _rigidbody.mass);
            }

            // Speed drops to 0.1, so the rider loses forward motion when launched off a steep
            // slope.
            Grounded = false;
            Speed = 0.1f;


        }
    }



    /// <summary>
    /// Fires a jump when the jump input is released and drains JumpCharge while it is held. The
    /// jump first leaves any slide (JumpFrom 1) or notes a manual (JumpFrom 2), then applies
    /// ExtraJumpForBank. It then either kicks off a wall or adds an upward force scaled by the
    /// charge.
    /// </summary>
    public virtual void CheckForJump()//for normal jump, when not sliding
    {
        if (Falling)
            return;



        if (OnPC)
        {
            if (Input.GetKeyUp(KeyCode.Space))
            {

                // LockForMove is cleared first because StopSlide returns without acting while a
                // lock-in glide runs.
                LockForMove = 0;
                float JumpPow = 1.5f - JumpCharge;


                JumpFrom = 0;
                if (Manual != 0)
                {
                    JumpFrom = 2;
                }

                // Leaving a rail lifts the rider 0.2, or 0.4 for slide codes 3, 4, 7 to 10 and 13
                // to 16. Speed becomes at least 5, and steering beyond 0.2 yaws the jump by up to
                // 20 degrees.
                if (Sliding)
                {
                    int SlideType = Anim.GetInteger("Slide");
                    JumpFrom = 1;

                    Vector3 RaisedPos = _transform.position;
                    RaisedPos.y += 0.2f;
                    _transform.position = RaisedPos;

                    StopSlide(Sliding);
                    if (SlideType == 3 || SlideType == 4 || (SlideType >= 7 && SlideType <= 10) || (SlideType >= 13 && SlideType <= 16))
                    {
                        Vector3 RaisedMore = _transform.position;
                        RaisedMore.y += 0.2f;
                        _transform.position = RaisedMore;
                    }

                    if (Speed <= 4) { Speed = 4; }
                    Speed = Speed + 1;
                    if (HorInp > 0.2f || HorInp < -0.2f)
                    {
                        _transform.Rotate(Vector3.up * HorInp * 20);
                    }
                }

                ExtraJumpForBank();


                // A wall-ride jump replaces the upward force. Velocity is cleared, a small
                // sideways push is added, the rider yaws 15 degrees away from the wall, and the
                // wall ride ends.
                if (WallRiding)
                {
                    _rigidbody.velocity = Vector3.zero;
                    _rigidbody.AddForce(_transform.right * _rigidbody.mass * 0.7f);
                    _transform.Rotate(Vector3.up * 15 * -WallRideSide);

                    WallRiding = false;
                    WallRideSide = 0;
                    Anim.SetInteger("WallRide", WallRideSide);
                    Anim.SetBool("Switch", false);
                    RunningFakie = false;
                    if (FirstPerson)
                    {
                        SetCamFirstPerson();
                    }
                    JumpTime = Time.time;
                    Sounds.OneSound(0);
                    InAirSince = Time.time;
                    return;
                }

                // Raised 0.2 along up before the force is added. Example: JumpPower 300 with a
                // full hold (JumpCharge 0.45) gives 300 * 1.05 = 315 * mass; a tap gives 150 *
                // mass.
                _transform.position = _transform.position + (_transform.up * 0.2f);
                _rigidbody.AddForce(_transform.up * _rigidbody.mass * JumpPower * JumpPow);
                JumpTime = Time.time;

                Sounds.OneSound(0);
                InAirSince = Time.time;
                Anim.Play("Jump");
            }
            // GetKeyUp is checked before this, so the release frame reads the charged value before
            // the else branch resets JumpCharge to 1.
            if (Input.GetKey(KeyCode.Space))
            {
                if (JumpCharge > 0.45f)
                {
                    JumpCharge -= Time.deltaTime;
                    if (JumpCharge < 0.45f)
                        JumpCharge = 0.45f;
                }
            }
            else
            {
                JumpCharge = 1;
            }
        }
        else
        {

            // Touch path: the first touch inside the jump circle controls charging. A touch ending
            // there fires the jump with the same slide, wall-ride and force steps as the PC path.
            bool PressingButtonForJump = false;
            for (int i = 0; i < Input.touchCount; i++)
            {
                Vector2 Pos = Input.GetTouch(i).position;
                Pos.y = Screen.height - Pos.y;

                Rect OnTrick = new Rect(_ScreenWidth * GUIPositions[0].x, _ScreenHeight * GUIPositions[0].y, _ScreenWidth * GUISizes[0].x, _ScreenWidth * GUISizes[0].y);
                if (OnTrick.Contains(Pos))
                {
                    PressingButtonForJump = true;

                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {


                        int SlideType = Anim.GetInteger("Slide");

                        LockForMove = 0;
                        float JumpPow = 1.5f - JumpCharge;


                        JumpFrom = 0;
                        if (Manual != 0)
                        {
                            JumpFrom = 2;
                        }

                        if (Sliding)
                        {
                            JumpFrom = 1;

                            StopSlide(Sliding);

                            Vector3 RaisedPos = _transform.position;
                            RaisedPos.y += 0.2f;
                            _transform.position = RaisedPos;

                            if (SlideType == 3 || SlideType == 4 || (SlideType >= 7 && SlideType <= 10) || (SlideType >= 13 && SlideType <= 16))
                            {
                                Vector3 RaisedMore = _transform.position;
                                RaisedMore.y += 0.2f;
                                _transform.position = RaisedMore;
                            }


                            if (Speed <= 4) { Speed = 4; }
                            Speed = Speed + 1;
                            if (HorInp > 0.2f || HorInp < -0.2f)
                            {
                                _transform.Rotate(Vector3.up * HorInp * 20);
                            }
                        }

                        ExtraJumpForBank();


                        if (WallRiding)
                        {
                            _rigidbody.velocity = Vector3.zero;
                            _rigidbody.AddForce(_transform.right * _rigidbody.mass * 0.7f);
                            _transform.Rotate(Vector3.up * 15 * -WallRideSide);

                            WallRiding = false;
                            WallRideSide = 0;
                            Anim.SetInteger("WallRide", WallRideSide);
                            Anim.SetBool("Switch", false);
                            RunningFakie = false;
                            if (FirstPerson)
                            {
                                SetCamFirstPerson();
                            }
                            JumpTime = Time.time;
                            Sounds.OneSound(0);
                            InAirSince = Time.time;
                            return;
                        }

                        _transform.position = _transform.position + (_transform.up * 0.2f);
                        _rigidbody.AddForce(_transform.up * _rigidbody.mass * JumpPower * JumpPow);
                        JumpTime = Time.time;

                        Sounds.OneSound(0);
                        InAirSince = Time.time;
                        Anim.Play("Jump");
                        break;
                    }

                    // A touch held on the circle drains the charge exactly like holding Space.
                    if (JumpCharge > 0.45f)
                    {
                        JumpCharge -= Time.deltaTime;
                        if (JumpCharge < 0.45f)
                            JumpCharge = 0.45f;
                    }
                    break;
                }
            }
            // With no touch on the circle, the charge resets to 1.
            if (!PressingButtonForJump)
            { JumpCharge = 1; }
        }
    }

    /// <summary>
    /// Spins Model about its up axis while airborne and pays points per half spin. Input spin
    /// speeds up with spins already done, and a centred stick straightens the model toward the
    /// nearer of 0 or 180. Spinning past 2000 degrees either way ends in a fall.
    /// </summary>
    public virtual void FlipHorAndFlipVer()
    {
        // Spin gets 12.5 percent faster per half spin done, up to five. After 540 degrees PowerUp
        // is 3 and the rate is 1.375 times SpinSpeed.
        float PowerUp = FlippedThisJump / 180;
        if (PowerUp < 0)
            PowerUp = PowerUp * -1;
        if (PowerUp > 5)
            PowerUp = 5;

        float AdjustToGiveSameSpeed = 1 + (PowerUp * 0.125f);

        float PowerForRot = Time.deltaTime * HorInp * SpinSpeed * AdjustToGiveSameSpeed;

        // During a vert air, input spin is applied without the straightening below.
        if (VertPoint != Vector3.zero)
        {
            Model.Rotate(Vector3.up * PowerForRot);
            FlippedThisJump += PowerForRot;
        }

        if (VertPoint == Vector3.zero)//not really correct name..its front and backflips if not slidin VERTRAMP
        {
            if (HorInp < 0.15f && HorInp > -0.15f)
            {
                float ModBalwMinMax = Model.localEulerAngles.y;
                // Straightening runs only when the yaw is more than 5 degrees from 0 and from 180.
                // Each quadrant turns toward its nearer end: 100 degrees turns up toward 180 at
                // 0.3 * SpinSpeed. This turn also counts into FlippedThisJump.
                if ((ModBalwMinMax > 5 && ModBalwMinMax < 175) || (ModBalwMinMax > 185 && ModBalwMinMax < 355))
                {
                    float Direction = 1;

                    if ((ModBalwMinMax < 90))
                    {
                        Direction = -1;
                    }
                    if ((ModBalwMinMax >= 90 && ModBalwMinMax < 175))
                    {
                        Direction = 1;
                    }
                    if ((ModBalwMinMax > 185 && ModBalwMinMax < 270))
                    {
                        Direction = -1;
                    }
                    if ((ModBalwMinMax >= 270 && ModBalwMinMax < 355))
                    {
                        Direction = 1;
                    }

                    PowerForRot = Time.deltaTime * SpinSpeed * 0.3f * Direction;



                    Model.Rotate(Vector3.up * PowerForRot);
                    FlippedThisJump += PowerForRot;
                }
            }
            else
            {
                Model.Rotate(Vector3.up * PowerForRot);
                FlippedThisJump += PowerForRot;
            }

        }

        // Beyond 2000 degrees, about 5.6 full turns, the rider falls without a ragdoll.
        if (FlippedThisJump > 2000 || FlippedThisJump < -2000)
        {
            StartCoroutine(Fall(false));
            return;
        }



        // Counts half spins rounded to the nearest 180. 280 degrees counts 2 because the second
        // step needs 270, while 260 counts 1.
        float HalfMade = FlippedThisJump;
        if (HalfMade < 0)
        {
            HalfMade *= -1;
        }
        int HalfFlip = 0;
        int Step = 0;
        while (Step <= HalfMade)
        {
            Step += 180;
            if (HalfMade >= (Step - 90))
            {
                HalfFlip++;
            }
        }

        // At most one half spin is paid per frame, 100 points each, and the trick name is
        // refreshed to show the new spin prefix.
        if (HalfFlip > HalfFlipsScored)
        {
            HalfFlipsScored += 1;
            TrickPointsThisFly += 100;
            PointsLabelUpdate();
            ShowTrickName("");
        }
    }
    /// <summary>
    /// In the air Speed bleeds 3 per second while above 1, and 5 per second in total while above
    /// 15.
    /// </summary>
    public virtual void SpeedWhenFlying()
    {

        if (Speed > 1)
        {
            Speed -= Time.deltaTime * 3;
        }
        if (Speed > 15)
        {
            Speed -= Time.deltaTime * 2;
        }
    }
    /// <summary>
    /// Sets ground speed each frame. Throttle accelerates toward TopSpeed at a rate that shrinks as
    /// it is approached, no input coasts toward zero, and pulling back brakes; a manual always
    /// coasts. Slope effects and overspeed bleeding follow unless the rider is braking.
    /// </summary>
    public virtual void GetOrLooseSpeed()
    {

        //		extratospeed
        float ExtraSpeed = (TopSpeed - Speed) * 0.04f;
        // Example: TopSpeed 18 and Speed 8 give ExtraSpeed 0.4, so full throttle adds 15 * 0.4 = 6
        // per second. At or above TopSpeed, throttle adds nothing.
        if (ExtraSpeed < 0)
            ExtraSpeed = 0;

        bool NoAccSpeed = false;

        if (Manual == 0)
        {
            if (VerInp > 0 && Speed >= 0)
            {
                Speed += (VerInp * Time.deltaTime) * Acceleration * ExtraSpeed;
            }
            if (VerInp == 0)
            {
                if (Speed >= 0)
                {
                    Speed -= Time.deltaTime * Acceleration * 0.06f;
                }
                else
                {
                    Speed += Time.deltaTime * Acceleration * 0.06f;
                }
            }
            if (VerInp < 0)
            {
                NoAccSpeed = true;
                if (Speed >= 0)
                {
                    Speed -= (-VerInp * Time.deltaTime * Break);
                }
            }
        }
        else
        {
            if (Speed >= 0)
            {
                Speed -= Time.deltaTime * Acceleration * 0.06f;
            }
            else
            {
                Speed += Time.deltaTime * Acceleration * 0.06f;
            }
        }



        // Speeds below 0.1 are set to 0.01, keeping Speed just above zero.
        if (Speed < 0.1f)
            Speed = 0.01f;

        // While braking, slope speed and overspeed bleeding are skipped for this frame.
        if (NoAccSpeed) return;



        SpeedFromAngle();


        // Bleeding is cumulative: 0.7 per second above TopSpeed, another 2 above TopSpeed + 10,
        // and another 6 above TopSpeed + 15, so 8.7 per second in total.
        if (Speed > TopSpeed)
        {
            Speed -= Time.deltaTime * 0.7f;
        }
        if (Speed > (TopSpeed + 10))
        {
            Speed -= Time.deltaTime * 2;
        }
        if (Speed > (TopSpeed + 15))
        {
            Speed -= Time.deltaTime * 6;
        }
    }

    /// <summary>
    /// Changes Speed from pitch. A positive local X angle (nose down) adds speed and a negative one
    /// takes it away, with a 4-degree dead zone and a 30-degree cap; sliding also loses 1.5 per
    /// second. A negative result turns the rider around.
    /// </summary>
    public virtual void SpeedFromAngle()
    {
        //add spped from angle
        float angle = _transform.localEulerAngles.x;
        if (angle > 180)
        {
            angle -= 360;
        }


        if (Sliding)
        {
            float SlideForce = (Time.deltaTime * 1.5f);
            Speed -= SlideForce;
        }
        bool NoAdd = true;
        if (angle > 4)
        {
            NoAdd = false;
            // Ground example: a 20-degree downhill adds 20 * 0.5 = 10 per second, and a 20-degree
            // uphill removes 8 per second. On a rail both use 0.35.
            angle = Mathf.Clamp(angle, 0, 30);
            if (Sliding)
            {
                Speed += angle * Time.deltaTime * 0.35f;
            }
            else
            {
                Speed += angle * Time.deltaTime * 0.5f;
            }
        }
        else if (angle < -4)
        {
            NoAdd = false;
            angle = Mathf.Clamp(angle, -30, 0);
            if (Sliding)
            {
                Speed += angle * Time.deltaTime * 0.35f;
            }
            else
            {
                Speed += angle * Time.deltaTime * 0.4f;
            }
        }





        // Speed below zero means the rider rolled back. On the ground Speed becomes 1 and
        // SwitchDir(true) reverses the stance. On a rail, a flat section stops at 0 and a slope
        // reverses the slide with SwitchDir(false).
        if (Speed < 0)
        {
            Speed = 1;

            if (!Sliding)
            {

                SwitchDir(true);

                if (FirstPerson)
                {
                    SetCamFirstPerson();
                }
            }
            else
            {
                if ((Sliding) && NoAdd)
                {
                    Speed = 0;
                }
                if ((Sliding) && !NoAdd)
                {
                    SwitchDir(false);
                }
            }



        }
    }



    /// <summary>
    /// Reverses travel by turning the root 180 degrees. On the ground it ends any manual and
    /// toggles fakie by setting Model to 0 or 180. On a rail the Model also turns 180, so it keeps
    /// its world facing, and the animator Slide code swaps to its opposite-stance partner.
    /// </summary>
    public virtual void SwitchDir(bool ground)
    {
        // During a fall only the model yaw and the switch flag are reset, without turning.
        if (Falling)
        {
            Model.localEulerAngles = Vector3.zero;
            RunningFakie = false;
            Anim.SetBool("Switch", false);
            return;
        }
        _transform.Rotate(Vector3.up * 180, Space.Self);


        if (ground)
        {



            // A manual ends as a landed line before the stance flips.
            if (Manual != 0)
            {
                Manual = 0;
                Anim.SetInteger("Manual", 0);
                EndTrickLine(true, false, 1);

                CurrentTrick = 0;
                ReleaseTrickName();
                BalanceMeter.gameObject.SetActive(false);
                if (RunningFakie)
                {
                    Anim.Play("Fakie");
                }
                else
                {
                    Anim.Play("SitIdle");
                }
            }
            if (RunningFakie)
            {
                Model.localEulerAngles = Vector3.zero;
                Anim.SetBool("Switch", false);
                RunningFakie = false;
            }
            else
            {
                Model.localEulerAngles = new Vector3(0, 180, 0);
                Anim.SetBool("Switch", true);
                RunningFakie = true;
            }
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
            return;
        }
        //add 180
        Model.Rotate(Vector3.up * 180);
        // While sliding, the lock-in yaw target follows the flip. The BikeRail box is shortened to
        // 0.1 deep and its centre moved to -0.45 for 0.2 seconds until ResetBikeRail runs.
        if (Sliding)
        {
            LockWantedRot += 180;
            // Only values above 360 wrap, so 180 + 180 stays 360, which MoveTowards treats like 0.
            if (LockWantedRot > 360)
            {
                LockWantedRot = LockWantedRot - 360;
            }


            Vector3 Tempo = ((BoxCollider)_transform.Find("BikeRail").GetComponent(typeof(BoxCollider))).size;
            Tempo.z = 0.1f;
            ((BoxCollider)_transform.Find("BikeRail").GetComponent(typeof(BoxCollider))).size = Tempo;

            Vector3 Tempo2 = ((BoxCollider)_transform.Find("BikeRail").GetComponent(typeof(BoxCollider))).center;
            Tempo2.z = -0.45f;
            ((BoxCollider)_transform.Find("BikeRail").GetComponent(typeof(BoxCollider))).center = Tempo2;

            Invoke("ResetBikeRail", 0.2f);
        }


        // Slide code pairs: 1 and 2 swap along with the switch flag, 3 and 4 swap with the switch
        // flag off, and each code 5 to 10 pairs with the code six higher. The higher code of each
        // pair sets Switch true and the lower sets it false.
        if ((Anim.GetInteger("Slide")) == 1)
        {
            Anim.SetInteger("Slide", 2);
            Anim.SetBool("Switch", true);
            RunningFakie = true;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        else if ((Anim.GetInteger("Slide")) == 2)
        {
            Anim.SetInteger("Slide", 1);
            Anim.SetBool("Switch", false);
            RunningFakie = false;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        else if ((Anim.GetInteger("Slide")) == 3)
        {
            Anim.SetInteger("Slide", 4);
            Anim.SetBool("Switch", false);
            RunningFakie = false;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        else if ((Anim.GetInteger("Slide")) == 4)
        {
            Anim.SetInteger("Slide", 3);
            Anim.SetBool("Switch", false);
            RunningFakie = false;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }

        }
        else if ((Anim.GetInteger("Slide")) == 5)
        {
            Anim.SetInteger("Slide", 11);
            Anim.SetBool("Switch", true);
            RunningFakie = true;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }

        }
        else if ((Anim.GetInteger("Slide")) == 6)
        {
            Anim.SetInteger("Slide", 12);
            Anim.SetBool("Switch", true);
            RunningFakie = true;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }

        }
        else if ((Anim.GetInteger("Slide")) == 7)
        {
            Anim.SetInteger("Slide", 13);
            Anim.SetBool("Switch", true);
            RunningFakie = true;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        else if ((Anim.GetInteger("Slide")) == 8)
        {
            Anim.SetInteger("Slide", 14);
            Anim.SetBool("Switch", true);
            RunningFakie = true;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        else if ((Anim.GetInteger("Slide")) == 9)
        {
            Anim.SetInteger("Slide", 15);
            Anim.SetBool("Switch", true);
            RunningFakie = true;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        else if ((Anim.GetInteger("Slide")) == 10)
        {
            Anim.SetInteger("Slide", 16);
            Anim.SetBool("Switch", true);
            RunningFakie = true;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        else if ((Anim.GetInteger("Slide")) == 11)
        {
            Anim.SetInteger("Slide", 5);
            Anim.SetBool("Switch", false);
            RunningFakie = false;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }

        }
        else if ((Anim.GetInteger("Slide")) == 12)
        {
            Anim.SetInteger("Slide", 6);
            Anim.SetBool("Switch", false);
            RunningFakie = false;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }

        }
        else if ((Anim.GetInteger("Slide")) == 13)
        {
            Anim.SetInteger("Slide", 7);
            Anim.SetBool("Switch", false);
            RunningFakie = false;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        else if ((Anim.GetInteger("Slide")) == 14)
        {
            Anim.SetInteger("Slide", 8);
            Anim.SetBool("Switch", false);
            RunningFakie = false;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        else if ((Anim.GetInteger("Slide")) == 15)
        {
            Anim.SetInteger("Slide", 9);
            Anim.SetBool("Switch", false);
            RunningFakie = false;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        else if ((Anim.GetInteger("Slide")) == 16)
        {
            Anim.SetInteger("Slide", 10);
            Anim.SetBool("Switch", false);
            RunningFakie = false;
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }


    }

    /// <summary>
    /// Restores the BikeRail box to depth 1 and centre 0 after SwitchDir shortened it. These values
    /// are written outright, so the box must have had them beforehand.
    /// </summary>
    public virtual void ResetBikeRail()
    {

        Vector3 Tempo = ((BoxCollider)_transform.Find("BikeRail").GetComponent(typeof(BoxCollider))).size;
        Tempo.z = 1;
        ((BoxCollider)_transform.Find("BikeRail").GetComponent(typeof(BoxCollider))).size = Tempo;

        Vector3 Tempo2 = ((BoxCollider)_transform.Find("BikeRail").GetComponent(typeof(BoxCollider))).center;
        Tempo2.z = 0;
        ((BoxCollider)_transform.Find("BikeRail").GetComponent(typeof(BoxCollider))).center = Tempo2;
    }

    /// <summary>
    /// Returns the world rotation Model would have without the current salto turn. It turns
    /// SaltoObj back, reads Model, and turns SaltoObj forward again; with no salto it returns
    /// Model.rotation directly.
    /// </summary>
    public virtual Quaternion GetModelRot()
    {
        if (SaltoRotated == 0)
        {
            return Model.rotation;
        }
        SaltoObj.Rotate(Vector3.right * SaltoRotated * SaltoDir * -1);
        Quaternion TempRot = Model.rotation;
        SaltoObj.Rotate(Vector3.right * SaltoRotated * SaltoDir);

        return TempRot;
    }

    /// <summary>
    /// Moves the kinematic rider through a vert air in two phases: toward VertPoint, then, after
    /// turning to face LandPoint, toward LandPoint. Each step covers 2.2 * deltaTime of a distance,
    /// so the motion eases.
    /// </summary>
    public virtual void MoveOnVert()
    {

        if (!HitVertPoint)
        {
            float LadeDis = Vector3.Distance(_transform.position, VertPoint);

            // At 60 frames per second, each frame covers about 3.7 percent of the remaining
            // distance to the apex.
            float MoveStep = Time.deltaTime * LadeDis * 2.2f;
            Vector3 dir = (VertPoint - _transform.position);
            _transform.Translate(dir.normalized * MoveStep, Space.World);




            // Within 1 unit of the apex the descent starts. SaltoObj's world rotation is saved and
            // restored so that turning the root toward LandPoint leaves the salto pose unchanged.
            if (LadeDis < 1)
            {
                HitVertPoint = true;

                Quaternion TempRot = SaltoObj.rotation;

                _transform.LookAt(LandPoint, _transform.up);

                SaltoObj.rotation = TempRot;
            }
        }
        else
        {


            // Anything within 1.5 units ahead on the way down is a crash.
            if (!IsSlopeVert())
            {
                HitVertPoint = false;
                VertPoint = Vector3.zero;
                LandPoint = Vector3.zero;
                _rigidbody.isKinematic = false;
                LastVertTime = Time.time;
                StartCoroutine(Fall(true));
                return;
            }





            float LadeDis = Vector3.Distance(_transform.position, LandPoint);

            // The descent step is scaled by the distance from the apex, which grows as the rider
            // moves away, so the descent speeds up.
            float MoveStep = Vector3.Distance(_transform.position, VertPoint);

            MoveStep = Time.deltaTime * MoveStep * 2.2f;
            Vector3 dir = (LandPoint - _transform.position);
            _transform.Translate(dir.normalized * MoveStep, Space.World);




            // Within 1 unit of LandPoint the air ends: physics returns, LastVertTime is stamped,
            // and the rider is pressed onto the ground.
            if (LadeDis < 1)
            {
                HitVertPoint = false;
                VertPoint = Vector3.zero;
                LandPoint = Vector3.zero;
                _rigidbody.isKinematic = false;
                LastVertTime = Time.time;
                SuperAllignWithGround();
                return;
            }
        }

    }

    /// <summary>
    /// Balance needle from -1 to 1; reaching either end ends a slide or manual. BalanceDir is the
    /// drift direction and BalanceSpeed its rate, which resets to 0.4 when a line ends.
    /// </summary>
    float Balance = 0;
    int BalanceDir = 1;
    float BalanceSpeed = 0.4f;

    /// <summary>
    /// Count of consecutive repeat tricks, used as the multiplier word index (1 gives "Double").
    /// PointsForTrick resets it in fly and idle states.
    /// </summary>
    int Doubler = 0;

    /// <summary>
    /// Time the last vert air ended. VertSlide, VertAir and Land use it to block or soften
    /// follow-up actions for 0.4 to 0.8 seconds.
    /// </summary>
    float LastVertTime = 0;
    Transform BalanceMeter;
    Transform BalanceFront;
    /// <summary>
    /// Local pose of the balance meter under the camera: index 0 for slides, 1 for manuals.
    /// </summary>
    public Vector3[] BalanceMeterPos = new Vector3[2];
    public Vector3[] BalanceMeterEul = new Vector3[2];

    /// <summary>
    /// Moves the balance needle each frame while the meter is shown. The needle drifts in
    /// BalanceDir at a rate that grows over time and with the gap between input and needle. The
    /// drift reverses when the input reaches or passes the needle on its current side, so the
    /// player pushes toward where the needle is heading.
    /// </summary>
    public virtual void BalanceCalc()
    {
        float Getter = 0;

        if (!BalanceMeter.gameObject.activeInHierarchy)
        {
            return;
        }

        // The drift rate grows 0.2 per second from 0.4 up to SkillsBalance, so longer slides and
        // manuals get harder.
        BalanceSpeed += Time.deltaTime / 5;
        BalanceSpeed = Mathf.Clamp(BalanceSpeed, 0.4f, SkillsBalance);

        // Slides balance on the steering input and manuals on the speed input. On touch, a back
        // press of -0.2 is multiplied to -1.
        if (Sliding)
            Getter = HorInp;
        else
        {
            Getter = VerInp;

            if (!OnPC)
            {
                if (Getter < 0)
                {
                    Getter *= 5;
                }
            }
        }

        // Example: input 0.5 with the needle at 0.3 gives a gap of 0.2, raised to the 0.4 minimum,
        // so the needle moves 0.4 * BalanceSpeed per second.
        float HastighetBalans = Getter - Balance;
        if (HastighetBalans < 0)
            HastighetBalans *= -1;

        if (HastighetBalans <= 0.4f)
            HastighetBalans = 0.4f;


        Balance += (BalanceDir * Time.deltaTime) * BalanceSpeed * HastighetBalans;


        Balance = Mathf.Clamp(Balance, -1, 1);

        Anim.SetFloat("Balance", Balance);
        float BalEul = 90 * Balance;
        BalanceFront.localEulerAngles = new Vector3(0, BalEul, 0);

        // On touch, slide input is negated only for the reversal test, after the needle has
        // already moved.
        if (!OnPC)
        {
            if (Sliding)
            {
                Getter *= -1;
            }
        }
        // Example: with the needle at 0.3 drifting positive, input 0.5 is at least 0.3, so
        // BalanceDir flips to -1 and sends the needle back toward 0.
        if (Balance >= 0)
        {


            if (BalanceDir == 1)
            {
                if (Getter >= Balance) { BalanceDir = -1; return; }
            }
            else
            {
                if (Getter <= Balance) { BalanceDir = 1; return; }
            }

        }
        else
        {
            if (BalanceDir == -1)
            {
                if (Getter <= Balance) { BalanceDir = 1; return; }
            }
            else
            {
                if (Getter >= Balance) { BalanceDir = -1; return; }
            }
        }





    }

    /// <summary>
    /// Plays the stop-manual animation and sets StopManual for 0.8 seconds, during which
    /// CheckForTricks starts no new manual.
    /// </summary>
    public virtual IEnumerator StopMan()
    {
        Anim.SetBool("StopManual", true);
        StopManual = true;
        yield return new WaitForSeconds(0.8f);
        Anim.SetBool("StopManual", false);
        StopManual = false;
    }
    bool StopManual;

    /// <summary>
    /// Runs the lock-in glide, moving the root toward LockWantedPos and Model's yaw toward
    /// LockWantedRot. When both are reached the lock ends, and LockForMove 2 also restores physics
    /// and ground contact. Returns whether the position had been reached at the start of the call;
    /// Update continues past the lock only then.
    /// </summary>
    public virtual bool MoveTowards()
    {
        bool Slower = false;
        if (_transform.position != LockWantedPos)
        {
            // Moves at Speed, but at least 2 units per second.
            float MoveSpeed = Speed;
            if (Speed < 2)
            {
                MoveSpeed = 2;
            }

            // On a rail the target itself advances along the rider's forward at 0.2 of the move
            // speed, so the glide follows the rail.
            if (Sliding)
            {
                LockWantedPos += _transform.forward * Time.deltaTime * MoveSpeed * 0.2f;
            }
            _transform.position = Vector3.MoveTowards(_transform.position, LockWantedPos, Time.deltaTime * MoveSpeed);
        }
        else Slower = true;

        bool SlowerRot = false;

        // Yaw is compared in whole degrees, with 360 treated as 0.
        int ModBalwMinMax = (int)(Model.localEulerAngles.y);
        int ModBalwWanted = (LockWantedRot);
        if (ModBalwWanted == 360)
            ModBalwWanted = 0;
        if (LockForMove != 2)
        {
            if (ModBalwMinMax != ModBalwWanted)
            {
                float Hast = Model.localEulerAngles.y - LockWantedRot;
                if (Hast < 0)
                {
                    Hast *= -1;
                }
                // Turns 300 degrees per second, doubled when more than 30 degrees away, and never
                // past the target. Example: yaw 200 toward 180 at 60 fps steps 5 degrees down to
                // 195.
                float MaxRotStep = Time.deltaTime * 300;
                if (Hast > 30)
                    MaxRotStep = MaxRotStep * 2;
                float RotationSpeed = Mathf.Clamp(MaxRotStep, 0, Hast);


                // Toward 0 or 360 it turns down when under 180 and up otherwise; toward 180 it
                // turns down when above 180.
                float Dir = 1;
                if (LockWantedRot == 0 || LockWantedRot == 360)
                {
                    if (Model.localEulerAngles.y < 180)
                    {
                        Dir = -1;
                    }
                }
                if ((LockWantedRot == 180) && (Model.localEulerAngles.y > 180))
                {
                    Dir = -1;
                }
                RotationSpeed *= Dir;


                float NewRot = Model.localEulerAngles.y + RotationSpeed;
                Model.localEulerAngles = new Vector3(0, NewRot, 0);
            }
            else SlowerRot = true;
        }
        else SlowerRot = true;
        if (SlowerRot && Slower)
        {
            if (LockForMove == 2)
            {
                _rigidbody.isKinematic = false;
                AllignWithGround();
                Grounded = true;
                Balance = 0;

                SuperAllignWithGround();
            }
            LockForMove = 0;
            LockWantedPos = Vector3.zero;
            Model.localEulerAngles = new Vector3(0, Model.localEulerAngles.y, 0);
            if (Sliding)
            {

                // After the glide, a rider farther from the rail's pivot than both the collider's
                // depth plus 1 and its width plus 1 is taken off that rail.
                float DistToRail = Vector3.Distance(_transform.position, Sliding.position);

                if (DistToRail > (((BoxCollider)(Sliding.GetComponent(typeof(BoxCollider)))).size.z + 1) && DistToRail > (((BoxCollider)(Sliding.GetComponent(typeof(BoxCollider)))).size.x + 1))
                {
                    StopSlide(Sliding);
                }
            }
        }

        return Slower;
    }

    /// <summary>
    /// Starts a half-second kinematic transition unless one is running or the rider is sliding,
    /// dropping in or in a manual. TrannyTurn is 90 plus the current pitch, and Update pitches the
    /// rider at twice that per second for the half second. A 30-degree pitch therefore turns about
    /// 120 degrees in total.
    /// </summary>
    public virtual void StartTranny(Transform tranny)
    {
        if (Trannying)
            return;
        if (Sliding)
            return;
        if (IsState(StateDropLeft) || IsState(StateDropRight))
            return;
        if (Manual != 0)
        {
            return;
        }

        Trannying = tranny;
        LastTranny = Time.time;
        _rigidbody.isKinematic = true;

        TrannyTurn = 90;
        Vector3 FlatForward = (_transform.forward * 5);
        FlatForward.y = 0;
        float dif = Vector3.Angle(FlatForward, transform.forward);
        TrannyTurn += dif;


        // Shows a "Transition" popup sized to 4 percent of screen width and calls StartMoving on
        // it right away.
        Component Label = Instantiate(ptsPrefab, new Vector3(0.6f, 0.4f, 0), Quaternion.identity).transform;
        Label.GetComponent<GUIText>().fontSize = Mathf.RoundToInt(Screen.width * 0.04f);
        Label.GetComponent<GUIText>().text = "Transition";
        ((GuiTextScript)Label.GetComponent(typeof(GuiTextScript))).StartMoving();
    }

    /// <summary>
    /// Ride sound volume follows Speed / TopSpeed while grounded and is zero in the air. Above
    /// TopSpeed the value passed exceeds 1.
    /// </summary>
    public virtual void HandleSound()
    {
        if (Grounded)
        {
            float GetVol = Speed / TopSpeed;
            Sounds.DriveSoundVol(GetVol);
        }
        else
        {
            Sounds.DriveSoundVol(0);
        }
    }
    float _ScreenWidth;
    float _ScreenHeight;
    /// <summary>
    /// Returns early while a lock-in glide has not arrived, after each rail frame, after crashes
    /// started this frame and during transitions. Everything after the slide and manual branch is
    /// shared by grounded and airborne frames.
    /// </summary>
    public virtual void Update()//frame
    {
        // Cached screen size used by every touch rectangle and GUI draw this frame.
        _ScreenWidth = Screen.width;
        _ScreenHeight = Screen.height;
        // During the first 30 seconds of play, an object named AdPfb gets a DestroySmartBanner
        // message every frame, and after 25 seconds it is destroyed.
        if (Time.time < 30)
        {

            GameObject AdObj = GameObject.Find("AdPfb");
            if (AdObj)
            {
                AdObj.SendMessage("DestroySmartBanner");
            }

            if (Time.time > 25)
            {
                if (AdObj)
                {
                    Destroy(AdObj);
                }
            }
        }

        if (Time.timeScale == 0)
            return;

        // Records that PointsForTrick runs inside the lock branch, so it is not run a second time
        // below.
        bool PointsGiven = (LockForMove == 1);
        if (LockForMove > 0)
        {
            // During a lock-in glide onto a rail the player can already balance and jump. Reaching
            // either end of the balance throws the rider off.
            if (LockForMove == 1)
            {
                GetHorAndVerInp();
                SpeedFromAngle();
                BalanceCalc();
                CheckForJump();

                if ((Balance == 1 || Balance == -1))
                {
                    FallOffSlide((int)Balance);
                    return;
                }
                else
                {
                    PointsForTrick();
                }
            }

            if (!MoveTowards())
                return;
        }

        // Scoring of animator trick states runs at most once per frame.
        if (!PointsGiven)
            PointsForTrick();


        HandleSound();

        // Rail and manual frames are handled here; rail frames return before the ground and air
        // code.
        if ((Sliding != null) || Manual != 0)
        {

            GetHorAndVerInp();



            BalanceCalc();


            if (Sliding)
            {

                float GetVol = Speed / TopSpeed;
                Sounds.SlideSoundVol(GetVol);


                // Distance is measured with SlidePos at the rider's height, so height difference
                // is ignored. Example: a rail collider 6 long gives SlideDist 4.5.
                SlidePos.y = _transform.position.y;
                if (Vector3.Distance(_transform.position, SlidePos) > SlideDist)
                {
                    ForceStopSlide();
                    return;
                }


                // Rails on layer 12 allow dropping in, with the Y key on PC or a new touch on the
                // special button on touch screens.
                if (OnPC)
                {
                    if ((Sliding.gameObject.layer == 12) && Input.GetKeyDown(KeyCode.Y))
                    {
                        DropDown();
                        return;
                    }
                }
                else
                {
                    if (Sliding.gameObject.layer == 12)
                    {
                        for (int i = 0; i < Input.touchCount; i++)
                        {
                            if (Input.GetTouch(i).phase == TouchPhase.Began) ///FOR  iOS
                            {
                                Vector2 Pos = Input.GetTouch(i).position;
                                Pos.y = Screen.height - Pos.y;
                                Rect DownJump = new Rect(_ScreenWidth * GUIPositions[1].x, _ScreenHeight * GUIPositions[1].y, _ScreenWidth * GUISizes[1].x, _ScreenWidth * GUISizes[1].y);
                                if (DownJump.Contains(Pos))
                                {
                                    DropDown();
                                    return;
                                }
                            }
                        }
                    }
                }





                SpeedFromAngle();

                CheckForJump();

                // Rail motion is a straight translation along the root's forward.
                _transform.Translate(Vector3.forward * Time.deltaTime * Speed);



                if ((Balance == 1 || Balance == -1))
                {
                    FallOffSlide((int)Balance);
                }

                // An obstacle within 1.5 units ahead on the rail ends the slide in a ragdoll fall.
                if (!IsSlopeVert())
                {
                    ForceStopSlide();
                    StartCoroutine(Fall(true));
                }

                return;

            }
            else
            {
                //manual

                if ((Balance == 1 || Balance == -1))
                {
                    // A manual ends cleanly when the needle reaches the end matching its type
                    // (Manual 1 at -1, Manual 2 at 1); the line is scored and challenges are
                    // checked. The opposite end is a crash.
                    if ((Manual == 1 && Balance == -1) || (Manual == 2 && Balance == 1))
                    {
                        StartCoroutine(StopMan());
                        Manual = 0;
                        Anim.SetInteger("Manual", 0);
                        Balance = 0;
                        BalanceSpeed = 0.4f;
                        BalanceMeter.gameObject.SetActive(false);
                        ReleaseTrickName();
                        EndTrickLine(true, false, 1);
                        ChallengeCheck();
                    }
                    else
                    {


                        StartCoroutine(Fall(true));
                    }
                }
            }

        }
        else
        {
            // Outside slides and manuals the balance meter is hidden.
            if (BalanceMeter)
            {
                if (BalanceMeter.gameObject.activeInHierarchy)
                {
                    BalanceMeter.gameObject.SetActive(false);
                }
            }
        }





        // Input is read again for ground and air handling; during a fall it is zeroed before
        // reaching the animator.
        GetHorAndVerInp();

        if (Falling)
        {
            HorInp = 0;
            VerInp = 0;
        }

        if (!Falling)
        {
            Anim.SetFloat("Turn", HorInp);
            Anim.SetFloat("Speed", VerInp);
            Anim.SetFloat("Crouch", JumpCharge);
        }

        // Transition phase: tricks and spins still run while the rider moves forward 8 and up 4
        // per second and pitches. After 0.5 seconds physics returns.
        if (Trannying)
        {
            CheckForTricks();
            FlipHorAndFlipVer();
            _transform.Translate(Vector3.forward * 8 * Time.deltaTime);
            _transform.Translate(Vector3.up * 4 * Time.deltaTime, Space.World);
            _transform.Rotate(Vector3.right * Time.deltaTime * TrannyTurn * 2);

            if ((LastTranny + 0.5f) < Time.time)
            {
                _rigidbody.isKinematic = false;
                Trannying = null;
            }
            return;
        }

        // IsSlope true means the way ahead is clear or climbable, so the rider moves forward.
        // Otherwise a head-on obstacle at Speed over 11 is a crash. Slower riders bounce back with
        // Speed 3, reversed stance and a step back of 20 * deltaTime.
        if (VertPoint == Vector3.zero)
        {
            if (IsSlope())
            {
                _transform.Translate(Vector3.forward * Speed * Time.deltaTime);
            }
            else
            {


                if (Speed > 11)
                {
                    Speed = -Speed;

                    _transform.Rotate(Vector3.up * 180);
                    StartCoroutine(Fall(true));
                    return;
                }
                Speed = 3;
                SwitchDir(true);
                if (FirstPerson)
                {
                    SetCamFirstPerson();
                }
                VerInp = 0;
                _transform.Translate(Vector3.forward * -1 * Time.deltaTime * 20);
            }
        }

        // IsGrounded also tilts the rider toward the ground normal and lifts it clear of the
        // surface.
        Grounded = IsGrounded();

        // During a vert air the rider counts as airborne whatever the rays found.
        if (VertPoint != Vector3.zero)
        {
            MoveOnVert();
            Grounded = false;
        }


        // Grounded frame: Land runs on the first grounded frame, and Rigidbody motion is cleared
        // so Translate alone moves the rider. An unfinished points label is scored, then jumping,
        // speed and steering are applied.
        if (Grounded && (VertPoint == Vector3.zero))
        {
            if (!GroundLastFrame)
            {
                Land();
            }
            _rigidbody.angularVelocity = Vector3.zero;
            _rigidbody.velocity = Vector3.zero;

            if (PointsLabel && Manual == 0)
                EndTrickLine(true, false, 1);

            if (Speed >= 0)
            {
                CheckForJump();
            }

            if (Manual == 0)
            {
                GetOrLooseSpeed();
            }

            // When rolled more than 8 degrees at Speed over 0.5, the rider yaws against the roll
            // at its angle per second (a 20-degree roll gives 20 degrees per second) before
            // steering is added.
            float LeftRightAngle = _transform.eulerAngles.z;
            if (LeftRightAngle > 180)
                LeftRightAngle -= 360;
            float TurnAngle = 0;
            if (LeftRightAngle > 8 || LeftRightAngle < -8)
            {
                if (Speed > 0.5f)
                {
                    TurnAngle = Time.deltaTime * -LeftRightAngle;
                }
            }

            // Steering is mirrored while Speed is negative.
            if (Speed >= 0)
            {
                TurnAngle += HorInp * Time.deltaTime * Handling;
            }
            else
            {
                TurnAngle += HorInp * Time.deltaTime * Handling * -1;
            }
            if (TurnAngle != 0)
            {
                _transform.Rotate(Vector3.up * TurnAngle);
            }




        }


        if (!Grounded)
        {
            // Takeoff frame: charge, balance meter, trick name (unless in a manual), spin counters
            // and manual are reset, and the air timer starts.
            if (GroundLastFrame)
            {
                if (FirstPerson)
                {
                    SetCamFirstPerson();
                }
                JumpCharge = 1;
                if (BalanceMeter)
                {
                    BalanceMeter.gameObject.SetActive(false);
                }
                Anim.SetBool("Fly", true);
                if (Manual == 0)
                {
                    ReleaseTrickName();
                }
                InAirSince = Time.time;
                FlippedThisJump = 0;
                HalfFlipsScored = 0;
                Anim.SetInteger("Manual", 0);
                Manual = 0;

                if (!_rigidbody.isKinematic)
                {
                    _rigidbody.angularVelocity = Vector3.zero;
                }
            }

            if (!_rigidbody.isKinematic)
            {
                _rigidbody.angularVelocity = Vector3.zero;
            }

            SpeedWhenFlying();


            // Stuck detection: falling slower than 0.2 with total velocity under 0.1 for more than
            // 20 consecutive frames moves the rider 1 unit right and starts a fall.
            if ((_rigidbody.velocity.y < 0) && (_rigidbody.velocity.y > -0.2f))
            {
                if (_rigidbody.velocity.magnitude < 0.1f)
                {
                    GlitchCount2++;
                    if (GlitchCount2 > 20)
                    {
                        GlitchCount2 = 0;
                        _transform.Translate(Vector3.right);
                        StartCoroutine(Fall(true));
                        return;
                    }
                }
                else
                {
                    GlitchCount2 = 0;
                }
            }
            else
            {
                GlitchCount2 = 0;
            }
            // Rising faster than 0.1 for more than 10 consecutive frames, more than 1 second after
            // the last jump and after the first second of play, also starts a fall.
            if ((_rigidbody.velocity.y > 0.1f) && (Time.time > 1) && (Time.time - JumpTime > 1))
            {
                GlitchCount++;
                if (GlitchCount > 10)
                {
                    GlitchCount = 0;
                    StartCoroutine(Fall(true));
                    return;
                }
            }
            else
            {
                GlitchCount = 0;
            }


            ////FOR AIR ROTATION !

            if (VertPoint == Vector3.zero)
            {
                // Outside vert airs the rider is levelled toward its flattened heading.
                RetOp();
            }

            // A wall ride keeps the rider 0.6 to 0.65 from the wall: a hit at 0.8 moves 0.15
            // toward it, and a hit at 0.5 moves 0.1 away. No wall within 0.95 ends the wall ride.
            if (WallRiding)
            {
                RaycastHit hit;

                if (Physics.Raycast(_transform.position + (_transform.forward * 0.4f), (_transform.right * WallRideSide), out hit, 0.95f, GroundMask))
                {
                    if (hit.distance > 0.65f)
                    {
                        _transform.Translate(Vector3.right * WallRideSide * -(0.65f - hit.distance));
                    }
                    if (hit.distance < 0.6f)
                    {
                        _transform.Translate(Vector3.right * -WallRideSide * (0.6f - hit.distance));
                    }
                }
                else
                {
                    WallRiding = false;
                    WallRideSide = 0;
                    Anim.SetInteger("WallRide", WallRideSide);
                    Anim.SetBool("Switch", false);
                    RunningFakie = false;

                    if (FirstPerson)
                    {
                        SetCamFirstPerson();
                    }
                }
                // During a wall ride the jump input is checked here, and the spin input is not
                // applied.
                CheckForJump();
            }
            else
            {

                FlipHorAndFlipVer();
            }
        }




        // Trick input is read every frame, grounded or not, so manual keys work on the ground.
        CheckForTricks();
        if (SaltoDir != 0)
        {
            // Later saltos in the same air turn faster: the third (SaltoTimes 3) runs at 1.4 times
            // SaltoSpeed, capped at twice.
            float Power = 1;
            Power += ((SaltoTimes - 1) * 0.2f);
            if (Power > 2)
            {
                Power = 2;
            }
            // SaltoObj turns only while the count is below 360. Once it reaches 360, a pending
            // double restarts the count for one more turn; otherwise the salto stops.
            SaltoRotated += Time.deltaTime * SaltoSpeed* Power;
            if (SaltoRotated < 360)
            {
                SaltoObj.Rotate(Vector3.right * Time.deltaTime * SaltoSpeed * Power * SaltoDir);
            }
            else
            {
                if (SaltoDouble)
                {
                    SaltoRotated = 0;
                    SaltoDouble = false;
                }
                else
                {
                    SaltoDir = 0;
                }
            }
        }
        // Stored before the trick check so the next frame's takeoff and landing detection compares
        // against this frame.
        GroundLastFrame = Grounded;
        // Being grounded while a non-manual trick state is scored is a crash. CurrentTrick values
        // 19, 20, 32, 33 and 40 to 43 match the indices PointsForTrick and Land treat as
        // ground-safe.
        if (Grounded && CurrentTrick != 0 &&
            CurrentTrick != 19 && CurrentTrick != 20 &&
            CurrentTrick != 32 && CurrentTrick != 33 &&
            CurrentTrick != 40 && CurrentTrick != 41 &&
            CurrentTrick != 42 && CurrentTrick != 43
             )
        {
            StartCoroutine(Fall(true));
        }
    }

    /// <summary>
    /// Levels the rider in the air by lerping toward a rotation that keeps the heading but removes
    /// pitch and roll. At 60 fps and rate 2, each frame closes about 3.3 percent of the gap.
    /// </summary>
    public virtual void RetOp()
    {

        Vector3 MyDir = _transform.forward;
        MyDir.y = 0;
        MyDir = MyDir.normalized;

        Quaternion MyRot = Quaternion.LookRotation(MyDir);

        _transform.rotation = Quaternion.Lerp(_transform.rotation, MyRot, Time.deltaTime * RetOpILuftFart);
    }

    /// <summary>
    /// Clears salto state. If SaltoObj is tilted relative to the root, Model's world rotation is
    /// saved and put back after SaltoObj is zeroed, so the model keeps its pose.
    /// </summary>
    public virtual void ResetSalto()
    {
        if (SaltoObj.right != _transform.right)
        {
            Quaternion TempRot = Model.rotation;

            SaltoObj.localEulerAngles = Vector3.zero;
            Model.rotation = TempRot;
        }
        SaltoObj.localEulerAngles = Vector3.zero;
        SaltoDir = 0;
        SaltoRotated = 0;
        SaltoDouble = false;
        SaltoTimes = 0;
    }

    /// <summary>
    /// Decides the outcome of a touchdown. Held tricks, unsafe animator states, unfinished saltos
    /// or a model yaw outside both landing windows cause a crash. Otherwise it turns the root to
    /// the model's heading, sets forward or fakie, adjusts Speed for slope and landing angle, and
    /// scores the line as perfect, sketchy or normal.
    /// </summary>
    public virtual void Land()
    {
        if (Falling)
        {
            Model.localEulerAngles = Vector3.zero;
            return;
        }
        // Still holding a trick button at touchdown is a crash.
        if (PressTrick || PressingTrick > 0)
        {
            StartCoroutine(Fall(true));
            return;
        }

        AllignWithGround();
        ReleaseTrickName();

        Sounds.OneSound(1);

        // Touching down in any state other than fly, the listed trick states, idle, regular or the
        // two drop-in states is a crash, unless the rider left the ground less than 0.5 seconds
        // ago.
        if (!IsState(FlyState) &&
             !IsState(TrickStates[18]) && !IsState(TrickStates[19]) &&
             !IsState(TrickStates[39]) && !IsState(TrickStates[40]) &&
            !IsState(TrickStates[41]) && !IsState(TrickStates[42]) &&
               !IsState(RegularState) &&
           !IsState(Regular2State) &&
               !IsState(StateDropLeft) &&
             !IsState(StateDropRight)
            )
        {
            if (!(InAirSince > 0 && (Time.time - InAirSince < 0.5f)))
            {
                StartCoroutine(Fall(true));
                return;
            }
        }

        Anim.SetBool("Fly", false);
        Anim.SetInteger("Slide", 0);


        WallRiding = false;
        WallRideSide = 0;
        Anim.SetInteger("WallRide", WallRideSide);
        // A salto between 30 and 330 degrees, or with a double pending, is a crash.
        if (SaltoDouble || (SaltoRotated > 30 && SaltoRotated < 330))
        {
            StartCoroutine(Fall(true));
            return;

        }

        ResetSalto();

        // Model yaw relative to the root: 0 means landing facing forward, 180 facing backwards.
        float Angle = Model.localEulerAngles.y;

        bool WillFall = true;

        float Angleoffset = _transform.localEulerAngles.x;
        if (Angleoffset > 180)
        {
            Angleoffset -= 360;
        }
        float Angleoffset2 = _transform.localEulerAngles.z;
        if (Angleoffset2 > 180)
        {
            Angleoffset2 -= 360;
        }
        // A roll beyond 25 degrees, with the nose not pitched up more than 15, yaws the root by a
        // fifth of the roll, against it.
        if (Angleoffset2 > 25 || Angleoffset2 < -25)
        {
            if (Angleoffset > -15)
            {
                _transform.Rotate(Vector3.up * Angleoffset2 * -0.2f);
            }
        }

        // AcceptAngle is widened for this landing only and restored from TempAcce below.
        float TempAcce = AcceptAngle;

        // Pitch beyond 10 degrees either way, outside 0.8 seconds after a vert air, widens the
        // window by the pitch clamped to 20..30. A pitch of -15 adds 20.
        if (Angleoffset > 10 || Angleoffset < -10)//land too roll
        {
            if (Time.time > LastVertTime + 0.8f)
            {
                float Change = Mathf.Clamp(Angleoffset, 20, 30);
                AcceptAngle += Change;
            }
        }

        // Air time minus 0.5, at least 0.1, then doubled: 1.2 seconds in the air gives 1.4, and a
        // short hop gives 0.2.
        float SkatePhysics = (Time.time - InAirSince);

        SkatePhysics -= 0.5f;



        if (SkatePhysics < 0.1f)
            SkatePhysics = 0.1f;
        SkatePhysics *= 2;


        // Nose-down landing bonus, at most once per second. Example: pitch 15 and SkatePhysics 1.4
        // give 15 * 0.1 * 1.4 = 2.1. That is multiplied by 0.3 when more than 0.8 seconds have
        // passed since a vert air, capped at 4, halved above half TopSpeed and halved again above
        // three quarters.
        if (Angleoffset > 10 && Time.time > (LastLandSpeedAdd + 1))//for korvroll...
        {
            float Add = Mathf.Clamp(Angleoffset, 10, 20) * 0.1f * SkatePhysics;

            if (Time.time > LastVertTime + 0.8f)
            {
                Add *= 0.3f;
            }
            if (Add > 4)
                Add = 4;

            if (Speed > TopSpeed * 0.5f)
            {
                Add *= 0.5f;
            }

            if (Speed > TopSpeed * 0.75f)
            {
                Add *= 0.5f;
            }

            Speed += Add;
            LastLandSpeedAdd = Time.time;
        }
        // Nose-up landing cost. For any pitch below -10 the clamp returns its lower bound 10, so
        // Speed drops by 9 * SkatePhysics, but not below 1.
        if (Angleoffset < -10)
        {
            float MaaAdd = Mathf.Clamp(Angleoffset, 10, 40) * 0.3f * SkatePhysics * 1.5f;
            MaaAdd *= 2;
            Speed -= MaaAdd;
            if (Speed < 1)
                Speed = 1;
        }

        // Slower riders get a wider window: Speed 8 with TopSpeed 18 adds 18 degrees, while speeds
        // above TopSpeed narrow it. The result stays between 45 and 89.5.
        float Diff = (TopSpeed - Speed) * 1.8f;

        AcceptAngle += Diff;

        AcceptAngle = Mathf.Clamp(AcceptAngle, 45, 89.5f);

        // Angleoffset3 is the yaw's distance from the nearer of forward or backward: 200 gives 20
        // and 100 gives 80.
        float Angleoffset3 = Angle;
        if (Angleoffset3 < 0)
        {
            Angleoffset3 *= -1;
        }

        if (Angleoffset3 >= 180)
            Angleoffset3 = 360 - Angleoffset3;
        if (Angleoffset3 >= 90)
            Angleoffset3 = 180 - Angleoffset3;

        // Speed keeps (100 - deviation) percent, so 80 percent at 20 degrees off.
        Speed = (Speed / 100) * (100 - Angleoffset3);//allways almost good landing..


        // Margin left inside the window. Under 20 degrees the landing is sketchy: a recovery
        // animation plays, balance resets and the line keeps 90 percent of its points.
        float Angleoffset4 = AcceptAngle - Angleoffset3;
        int FixRoll = 1;
        // Forward window. With AcceptAngle at most 89.5 it never overlaps the backward window, and
        // a yaw in the gaps near 90 and 270 leaves WillFall true. The root absorbs the model's
        // yaw, except that a slow nose-up landing (Speed 6 or less, pitch below -10) reverses the
        // root and lands fakie.
        if (Angle < AcceptAngle || Angle > (360 - AcceptAngle))
        {
            WillFall = false;
            _transform.eulerAngles = _transform.eulerAngles + new Vector3(0, Angle, 0);
            if (Speed <= 6 && Angleoffset < -10)
            {
                _transform.forward = _transform.forward * -1;
                Model.localEulerAngles = new Vector3(0, 180, 0);
                RunningFakie = true;
                Anim.SetBool("Switch", true);
            }
            else
            {
                Model.localEulerAngles = Vector3.zero;
                RunningFakie = false;
                Anim.SetBool("Switch", false);
            }

            if (Angleoffset4 < 20)
            {
                if (Angle > 180)
                {
                    Anim.Play("SketchyRight");
                }
                else
                {
                    Anim.Play("SketchyLeft");
                }
                Balance = 0;
                BalanceSpeed = 0.4f;
                EndTrickLine(true, false, 2);
            }
        }
        // Backward window: the root absorbs the yaw plus 180 and lands fakie, with the same slow
        // nose-up reversal.
        if (Angle < (180 + AcceptAngle) && Angle > (180 - AcceptAngle))
        {
            WillFall = false;
            _transform.eulerAngles = _transform.eulerAngles + new Vector3(0, Angle + 180, 0);
            if (Speed <= 6 && Angleoffset < -10)
            {
                _transform.forward = _transform.forward * -1;
                Model.localEulerAngles = new Vector3(0, 0, 0);
                RunningFakie = false;
                Anim.SetBool("Switch", false);
            }
            else
            {
                Model.localEulerAngles = new Vector3(0, 180, 0);
                RunningFakie = true;
                Anim.SetBool("Switch", true);
            }

            if (Angleoffset4 < 20)
            {
                if (Angle > 180)
                {
                    Anim.Play("SketchyFakieLeft");
                }
                else
                {
                    Anim.Play("SketchyFakieRight");
                }
                Balance = 0;
                BalanceSpeed = 0.4f;
                EndTrickLine(true, false, 2);
            }
        }
        // AcceptAngle - Angleoffset4 equals the deviation. A landing within 10 degrees of straight
        // after more than 90 degrees of spin passes FixRoll 0, the perfect case in EndTrickLine.
        if ((AcceptAngle - Angleoffset4) < 10)
        {
            if ((FlippedThisJump > 90 || FlippedThisJump < -90))
            {
                FixRoll = 0;
            }
        }
        AcceptAngle = TempAcce;
        if (WillFall)
        {
            StartCoroutine(Fall(true));
            return;
        }
        if (FirstPerson)
        {
            SetCamFirstPerson();
        }
        // Scoring here is skipped while a manual carries the line on.
        if (Manual == 0)
        {

            Balance = 0;
            BalanceSpeed = 0.4f;
            EndTrickLine(true, false, FixRoll);
            JumpFrom = 0;
            ChallengeCheck();
        }
        FlippedThisJump = 0;
        HalfFlipsScored = 0;
    }

    /// <summary>
    /// Sends the absolute spin, the manual, slide and grab durations and the last line's points to
    /// MenuToMap.ChallengeTry as a coroutine, then clears them.
    /// </summary>
    public virtual void ChallengeCheck()
    {
        float flipindir = FlippedThisJump;
        if (flipindir < 0)
        {
            flipindir *= -1;
        }

        StartCoroutine(((MenuToMap)MenToMap.GetComponent(typeof(MenuToMap))).ChallengeTry(ChallengeManualedFor, ChallengeSlidedFor, flipindir, ChallengeGrabbedFor, LastTrickPoints));
        ChallengeReset();
    }

    public virtual void ChallengeReset()
    {
        ChallengeSlidedFor = 0;
        ChallengeManualedFor = 0;
        ChallengeGrabbedFor = 0;
        FlippedThisJump = 0;
        LastTrickPoints = 0;
    }

    float ChallengeManualedFor = 0;
    float ChallengeSlidedFor = 0;
    float ChallengeGrabbedFor = 0;

    float LastTrickPoints = 0;

    /// <summary>
    /// Casts 2 units straight down from 1 unit above the root and turns the root so its up matches
    /// the surface normal. With no hit the rotation stays.
    /// </summary>
    public virtual void AllignWithGround()
    {
        RaycastHit hit;
        Vector3 UpperRay = _transform.position + Vector3.up;

        //adjust to ground
        if (Physics.Raycast(new Ray(UpperRay, Vector3.down), out hit, 2.0f, GroundMask))
            _transform.rotation = Quaternion.FromToRotation(_transform.up, hit.normal) * _transform.rotation;
    }
    /// <summary>
    /// Casts 2.5 units along -up from 0.5 above and 0.4 ahead of the root. It turns the root to the
    /// surface normal and pulls the rider down if the hit is farther than 1.055.
    /// </summary>
    public virtual void SuperAllignWithGround()
    {
        RaycastHit hit;
        Vector3 UpperRay = _transform.position + (transform.up * 0.5f);
        UpperRay = UpperRay + (_transform.forward * 0.4f);


        //adjust to ground
        if (Physics.Raycast(new Ray(UpperRay, -_transform.up), out hit, 2.5f, GroundMask))
        {
            _transform.rotation = Quaternion.FromToRotation(_transform.up, hit.normal) * _transform.rotation;


            //move dif
            if (hit.distance > 1.055f)
            {
                // Example: a hit at 1.3 moves the rider 0.245 down along its up axis.
                float Dif = hit.distance - 1.055f;
                _transform.position = _transform.position + (-_transform.up * Dif);
            }
        }
    }

    /// <summary>
    /// Marks a trick button as held for this frame and passes the number to the animator.
    /// </summary>
    public virtual void SetTrickVar(int val)
    {
        PressTrick = true;
        PressingTrick = val;
        Anim.SetInteger("Trick", val);
    }

    /// <summary>
    /// Closes the current trick line. Without points it returns at once and leaves TricksInLine as
    /// it is. A landed line is adjusted (PerfLanding 2 sketchy, 0 perfect), reported to MenuToMap
    /// and shown green; otherwise the label turns red and the points are dropped.
    /// </summary>
    public virtual void EndTrickLine(bool landed, bool perfect, int PerfLanding)
    {
        if (TrickPointsThisFly < 1)
        {
            return;
        }
        if (landed)
        {
            // A sketchy landing keeps 90 percent: 1200 becomes 1080.
            if (PerfLanding == 2)
            {
                TrickPointsThisFly = (int)((float)TrickPointsThisFly * 0.9f);
                SpawnTrickName("Sketchy");
                PointsLabelUpdate();
            }
            // A perfect landing on a line above 500 gains 10 percent: 1200 becomes 1320.
            if ((TrickPointsThisFly > 500) && (PerfLanding == 0))
            {
                TrickPointsThisFly = (int)((float)TrickPointsThisFly * 1.1f);
                SpawnTrickName("Perfect");
                PointsLabelUpdate();
            }
            LastTrickPoints = TrickPointsThisFly;
            ((MenuToMap)MenToMap.GetComponent(typeof(MenuToMap))).AddPoints(TrickPointsThisFly, TricksInLine);
            ReleasePoints(Color.green);


        }
        else
        {
            ReleasePoints(Color.red);
        }
        TricksInLine = 0;


    }
    /// <summary>
    /// Shows TrickPointsThisFly once it reaches 50, creating the label on first use. A line above
    /// 15000 points ends in a fall without ragdoll.
    /// </summary>
    public virtual void PointsLabelUpdate()
    {
        if (TrickPointsThisFly < 50)
            return;
        if (TrickPointsThisFly > 15000)
        {
            StartCoroutine(Fall(false));
            return;
        }
        if (PointsLabel)
        {
            PointsLabel.GetComponent<GUIText>().text = TrickPointsThisFly.ToString();
        }
        else
        {
            NewPoints();
        }
    }
    public virtual void NewPoints()
    {
        // GUIText positions are in viewport space with y up, so the top-down GUI fraction is
        // converted with 1 - y.
        PointsLabel = Instantiate(ptsPrefab, new Vector3(GUIPositions[12].x, 1 - GUIPositions[12].y, 0), Quaternion.identity).transform;

        PointsLabel.GetComponent<GUIText>().fontSize = Mathf.RoundToInt(_ScreenWidth * 0.04f);
        PointsLabel.GetComponent<GUIText>().text = TrickPointsThisFly.ToString();
        PointsLabel.GetComponent<GUIText>().color = Color.green;
    }
    /// <summary>
    /// Colours the points label, calls its StartMoving, and detaches it so the next line gets a new
    /// label. The line's points reset to 0.
    /// </summary>
    public virtual void ReleasePoints(Color col)
    {
        if (!PointsLabel)
        {
            return;
        }
        PointsLabel.GetComponent<GUIText>().color = col;
        ((GuiTextScript)PointsLabel.GetComponent(typeof(GuiTextScript))).StartMoving();
        PointsLabel = null;
        TrickPointsThisFly = 0;
    }



    /// <summary>
    /// Reads trick input for this frame. On touch it rebuilds PressTrick, special mode, the salto
    /// buttons, the 8-sector trick circle and the manual button from current touches. On PC it maps
    /// keys to manuals, trick numbers 1 to 16 and saltos, returning before the salto keys during a
    /// wall ride.
    /// </summary>
    public virtual void CheckForTricks()
    {
        if (!OnPC)
        {
            PressTrick = false;

            // Special mode carries over from last frame's held trick number (above 8); then
            // PressingTrick is cleared and rebuilt.
            PressingSpecial = false;
            if (PressingTrick > 8)
            {
                PressingSpecial = true;
            }
            PressingTrick = 0;

            int TempPress = 0;


            PressingFlipForw = false;
            PressingFlipBack = false;


            for (int i = 0; i < Input.touchCount; i++)
            {
                Vector2 Pos = Input.GetTouch(i).position;
                Pos.y = Screen.height - Pos.y;

                if (!PressingSpecial)
                {
                    Rect SpecialButt = new Rect(_ScreenWidth * GUIPositions[1].x, _ScreenHeight * GUIPositions[1].y, _ScreenWidth * GUISizes[1].x, _ScreenWidth * GUISizes[1].y);
                    if (SpecialButt.Contains(Pos))
                    {
                        PressingSpecial = true;
                    }
                }




                if (!Grounded && !Sliding)
                {
                    if (!WallRiding)
                    {
                        Rect FlipForw = new Rect(_ScreenWidth * GUIPositions[2].x, _ScreenHeight * GUIPositions[2].y, _ScreenWidth * GUISizes[2].x, _ScreenWidth * GUISizes[2].y);
                        if (FlipForw.Contains(Pos))
                        {
                            PressingFlipForw = true;
                        }
                        Rect FlipBack = new Rect(_ScreenWidth * GUIPositions[3].x, _ScreenHeight * GUIPositions[3].y, _ScreenWidth * GUISizes[3].x, _ScreenWidth * GUISizes[3].y);
                        if (FlipBack.Contains(Pos))
                        {
                            PressingFlipBack = true;
                        }
                    }

                    if (PressingFlipForw || PressingFlipBack)
                    {
                        // A first salto press starts a turn in the pressed direction worth 250
                        // points. Pressing again after 315 degrees of that turn queues a second
                        // turn for another 250.
                        if (SaltoDir == 0)
                        {

                            if (PressingFlipBack)
                            {
                                SaltoDir = -1;
                            }
                            else
                            {
                                SaltoDir = 1;
                            }
                            SaltoObj.rotation = _transform.rotation;
                            SaltoRotated = 0;
                            SaltoTimes++;
                            ShowTrickName("Salto");
                            TrickPointsThisFly += 250;
                            PointsLabelUpdate();
                        }
                        else if (SaltoRotated > 315 && !SaltoDouble)
                        {
                            SaltoTimes++;
                            SaltoDouble = true;
                            ShowTrickName("Salto");
                            TrickPointsThisFly += 250;
                            PointsLabelUpdate();
                        }
                    }
                }
                if (TempPress == 0)
                {
                    Rect OnTrick = new Rect(_ScreenWidth * GUIPositions[0].x, _ScreenHeight * GUIPositions[0].y, _ScreenWidth * GUISizes[0].x, _ScreenWidth * GUISizes[0].y);

                    if (OnTrick.Contains(Pos))
                    {
                        Vector2 CenOn = new Vector2(_ScreenWidth * GUIPositions[0].x + (_ScreenWidth * GUISizes[0].x * 0.5f), _ScreenHeight * GUIPositions[0].y + (_ScreenWidth * GUISizes[0].y * 0.5f));
                        // Touches within 7.5 percent of screen width of the circle's centre select
                        // nothing.
                        if (Vector2.Distance(Pos, CenOn) > _ScreenWidth * 0.075f)
                        {
                            Vector2 Dir = Pos - CenOn;
                            // Angle from Vector2.up, which points down the screen in these flipped
                            // coordinates. Left-side touches give 5 at the bottom through 3 at the
                            // left to 1 at the top; right-side touches give 5, 6, 7 at the right,
                            // 8 and 1. A touch straight left of centre has angle 90 and selects 3.
                            float Angle = Vector2.Angle(Vector2.up, Dir);



                            if (Pos.x < CenOn.x)
                            {
                                if (Angle < 22.5f)
                                {
                                    TempPress = 5;
                                }
                                else if (Angle < 67.5f)
                                {
                                    TempPress = 4;
                                }
                                else if (Angle < 112.5f)
                                {
                                    TempPress = 3;
                                }
                                else if (Angle < 157.5f)
                                {
                                    TempPress = 2;
                                }
                                else
                                {
                                    TempPress = 1;
                                }
                            }
                            else
                            {
                                if (Angle < 22.5f)
                                {
                                    TempPress = 5;
                                }
                                else if (Angle < 67.5f)
                                {
                                    TempPress = 6;
                                }
                                else if (Angle < 112.5f)
                                {
                                    TempPress = 7;
                                }
                                else if (Angle < 157.5f)
                                {
                                    TempPress = 8;
                                }
                                else
                                {
                                    TempPress = 1;
                                }
                            }
                        }
                    }
                }

                Rect OnMan = new Rect(_ScreenWidth * GUIPositions[9].x, _ScreenHeight * GUIPositions[9].y, _ScreenWidth * GUISizes[9].x, _ScreenWidth * GUISizes[9].y);
                if (OnMan.Contains(Pos))
                {

                    // The lower half of the manual button starts Manual 1 and the upper half
                    // Manual 2. Neither starts while falling, sliding, already in a manual or
                    // during StopManual; in that case the touch loop stops.
                    if (Pos.y > (_ScreenHeight * GUIPositions[9].y) + (_ScreenWidth * GUISizes[9].y * 0.5f))
                    {
                        if (Falling || Sliding || Manual != 0 || StopManual)
                            break;
                        Manual = 1;
                        Anim.SetInteger("Manual", 1);
                        if (FirstPerson)
                        {
                            SetCamFirstPerson();
                        }
                    }
                    else
                    {
                        if (Falling || Sliding || Manual != 0 || StopManual)
                            break;
                        Manual = 2;
                        Anim.SetInteger("Manual", 2);
                        if (FirstPerson)
                        {
                            SetCamFirstPerson();
                        }
                    }
                }
            }

            // The special button shifts the selected direction into 9 to 16.
            if (TempPress != 0)
            {
                if (PressingSpecial)
                {
                    TempPress += 8;
                }

                SetTrickVar(TempPress);
            }

            // With no trick selected this frame, the animator trick returns to 0.
            if (!PressTrick)
            {
                Anim.SetInteger("Trick", 0);
            }
            return;
        }
        if (!OnPC)
            return;
        // R and T start Manual 1 and 2 under the same conditions as the touch manual button.
        if (Input.GetKey(KeyCode.R) && !Falling && !Sliding && Manual == 0 && !StopManual)
        {
            Manual = 1;
            Anim.SetInteger("Manual", 1);
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }
        if (Input.GetKey(KeyCode.T) && !Falling && !Sliding && Manual == 0 && !StopManual)
        {
            Manual = 2;
            Anim.SetInteger("Manual", 2);
            if (FirstPerson)
            {
                SetCamFirstPerson();
            }
        }



        if (Input.GetKey(KeyCode.Alpha1))
        {
            Anim.SetInteger("Trick", 1);
            PressingTrick = 1;
        }
        // Keys 1 to 8 set trick numbers 1 to 8 while held. Trick 1 is cleared whenever key 1 is
        // not held, and the others on key release.
        if ((PressingTrick == 1) && !Input.GetKey(KeyCode.Alpha1))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }

        if (Input.GetKey(KeyCode.Alpha2))
        {
            Anim.SetInteger("Trick", 2);
            PressingTrick = 2;
        }
        if (Input.GetKeyUp(KeyCode.Alpha2))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }


        if (Input.GetKey(KeyCode.Alpha3))
        {
            Anim.SetInteger("Trick", 3);
            PressingTrick = 3;
        }
        if (Input.GetKeyUp(KeyCode.Alpha3))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }


        if (Input.GetKey(KeyCode.Alpha4))
        {
            Anim.SetInteger("Trick", 4);
            PressingTrick = 4;
        }
        if (Input.GetKeyUp(KeyCode.Alpha4))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }


        if (Input.GetKey(KeyCode.Alpha5))
        {
            Anim.SetInteger("Trick", 5);
            PressingTrick = 5;
        }
        if (Input.GetKeyUp(KeyCode.Alpha5))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }


        if (Input.GetKey(KeyCode.Alpha6))
        {
            Anim.SetInteger("Trick", 6);
            PressingTrick = 6;
        }
        if (Input.GetKeyUp(KeyCode.Alpha6))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }


        if (Input.GetKey(KeyCode.Alpha7))
        {
            Anim.SetInteger("Trick", 7);
            PressingTrick = 7;
        }
        if (Input.GetKeyUp(KeyCode.Alpha7))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }


        if (Input.GetKey(KeyCode.Alpha8))
        {
            Anim.SetInteger("Trick", 8);
            PressingTrick = 8;
        }
        if (Input.GetKeyUp(KeyCode.Alpha8))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }
        // Computed before keys 9, 0, O, P, I, J, K and L are read, so for those keys it reflects
        // the trick number left from the previous frame.
        if (PressingTrick > 8)
        {
            PressingSpecial = true;
        }
        else
        {
            PressingSpecial = false;
        }

        if (Input.GetKey(KeyCode.Alpha9))
        {
            Anim.SetInteger("Trick", 9);
            PressingTrick = 9;
        }
        if (Input.GetKeyUp(KeyCode.Alpha9))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }
        if (Input.GetKey(KeyCode.Alpha0))
        {
            Anim.SetInteger("Trick", 10);
            PressingTrick = 10;
        }
        if (Input.GetKeyUp(KeyCode.Alpha0))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }


        if (Input.GetKey(KeyCode.O))
        {
            Anim.SetInteger("Trick", 11);
            PressingTrick = 11;
        }
        if (Input.GetKeyUp(KeyCode.O))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }
        if (Input.GetKey(KeyCode.P))
        {
            Anim.SetInteger("Trick", 12);
            PressingTrick = 12;
        }
        if (Input.GetKeyUp(KeyCode.P))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }

        if (Input.GetKey(KeyCode.I))
        {
            Anim.SetInteger("Trick", 13);
            PressingTrick = 13;
        }
        if (Input.GetKeyUp(KeyCode.I))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }
        if (Input.GetKey(KeyCode.J))
        {
            Anim.SetInteger("Trick", 14);
            PressingTrick = 14;
        }
        if (Input.GetKeyUp(KeyCode.J))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }

        if (Input.GetKey(KeyCode.K))
        {
            Anim.SetInteger("Trick", 15);
            PressingTrick = 15;
        }
        if (Input.GetKeyUp(KeyCode.K))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }

        if (Input.GetKey(KeyCode.L))
        {
            Anim.SetInteger("Trick", 16);
            PressingTrick = 16;
        }
        if (Input.GetKeyUp(KeyCode.L))
        {
            Anim.SetInteger("Trick", 0);
            PressingTrick = 0;
        }


        PressingFlipBack = false;
        PressingFlipForw = false;
        if (!Grounded && !Sliding)
        {

            if (WallRiding)
                return;

            // H starts or doubles a back salto and Y a front salto; when both are held, H wins.
            if (Input.GetKey(KeyCode.H) || Input.GetKey(KeyCode.Y))
            {
                if (Input.GetKey(KeyCode.H))
                {
                    PressingFlipBack = true;
                }
                else
                {
                    PressingFlipForw = true;
                }

                if (SaltoDir == 0)
                {
                    if (Input.GetKey(KeyCode.H))
                    {
                        SaltoDir = -1;
                    }
                    else
                    {
                        SaltoDir = 1;
                    }
                    SaltoRotated = 0;
                    SaltoTimes++;
                    ShowTrickName("Salto");
                    TrickPointsThisFly += 250;
                    PointsLabelUpdate();
                }
                else if (SaltoRotated > 315 && !SaltoDouble)
                {
                    SaltoTimes++;
                    SaltoDouble = true;
                    ShowTrickName("Salto");
                    TrickPointsThisFly += 250;
                    PointsLabelUpdate();
                }
            }
        }
    }

    /// <summary>
    /// Records a trick in a five-slot ring. It pays a Variety bonus of 200 points when all five
    /// slots hold different tricks and MenuToMap is in game mode 0. Example: 3, 7, 1, 9, 12 pays
    /// and empties the ring; 3, 7, 3, 9, 12 does not.
    /// </summary>
    public virtual void NewLastDoneTrick(int trick)
    {
        LastDoneTricks[DoneTricksCount] = trick;

        bool GiveBonus = true;

        // Any empty slot (0) or any repeated pair blocks the bonus.
        for (int i = 0; i < LastDoneTricks.Length; i++)
        {
            if (LastDoneTricks[i] == 0)
            {
                GiveBonus = false;
                break;
            }
            if (i == (LastDoneTricks.Length - 1))
            {
                break;
            }

            for (int k = (i + 1); k < LastDoneTricks.Length; k++)
            {
                if (LastDoneTricks[i] == LastDoneTricks[k])
                {
                    GiveBonus = false;
                    break;
                }
            }

        }

        DoneTricksCount++;
        if (DoneTricksCount >= LastDoneTricks.Length)
        {
            DoneTricksCount = 0;
        }


        if (GiveBonus && ((MenuToMap)MenToMap.GetComponent(typeof(MenuToMap))).GameMode == 0)
        {
            ResetVariety();
            SpawnTrickName("Variety");
            TrickPointsThisFly += 200;
        }
    }

    /// <summary>
    /// Reports ground contact from a front ray (0.3 ahead, 0.85 long) or, failing that, a rear ray
    /// (0.2 behind, 0.75 long). On a hit it turns the root toward the surface normal at 30 degrees
    /// per second and lifts the rider until the hit is 0.635 away.
    /// </summary>
    public virtual bool IsGrounded()
    {
        RaycastHit hit;
        if (Physics.Raycast(_transform.position + (_transform.forward * 0.3f) + (_transform.up * 0.1f), -_transform.up, out hit, 0.85f, GroundMask))
        {

            Quaternion localSpaceRotation =
            Quaternion.FromToRotation(_transform.up, hit.normal) * _transform.rotation;
            transform.rotation = Quaternion.RotateTowards(_transform.rotation, localSpaceRotation, Time.deltaTime * 30);

            // Example: a hit at 0.5 lifts the rider 0.135 along its up axis.
            if (hit.distance < 0.635f)
            {
                _transform.position = _transform.position + (_transform.up * (0.635f - hit.distance));
            }

            return true;
        }
        if (Physics.Raycast(_transform.position + (_transform.forward * -0.2f), -_transform.up, out hit, 0.75f, GroundMask))
        {

            Quaternion localSpaceRotation =
            Quaternion.FromToRotation(_transform.up, hit.normal) * _transform.rotation;
            transform.rotation = Quaternion.RotateTowards(_transform.rotation, localSpaceRotation, Time.deltaTime * 30);

            if (hit.distance < 0.635f)
            {
                _transform.position = _transform.position + (_transform.up * (0.635f - hit.distance));
            }

            return true;
        }

        return false;

    }

    /// <summary>
    /// Returns true when nothing on GroundMask lies within 1.5 units ahead of SlopeObj. Used during
    /// vert descents and rail slides to detect obstacles.
    /// </summary>
    public virtual bool IsSlopeVert()
    {
        RaycastHit hit;

        Vector3 Origin = SlopeObj.position + (SlopeObj.right * SlopeOffset);
        // Toggles the side offset for the next call. IsSlope toggles the same field, so the two
        // share one alternation.
        if (SlopeOffset == 0.2f)
        {
            SlopeOffset = -0.2f;
        }
        else
        {
            SlopeOffset = 0.2f;
        }
        if (Physics.Raycast(Origin, _transform.forward, out hit, 1.5f, GroundMask))
        {
            return false;
        }

        return true;

    }

    /// <summary>
    /// Returns true when the rider can keep moving forward. It casts 1 unit ahead from slightly
    /// below SlopeObj; no hit, a light layer-17 body or a climbable slope returns true. A wall
    /// deflects the rider along it (possibly starting a wall ride) or, head-on, re-aims the rider
    /// and returns false.
    /// </summary>
    public virtual bool IsSlope()
    {
        RaycastHit hit;

        Vector3 Origin = SlopeObj.position + (SlopeObj.right * SlopeOffset) + (_transform.up * -0.2f);
        if (SlopeOffset == 0.2f)
        {
            SlopeOffset = -0.2f;
        }
        else
        {
            SlopeOffset = 0.2f;
        }
        if (Physics.Raycast(Origin, _transform.forward, out hit, 1f, GroundMask))
        {
            Rigidbody ObjHit = null;
            // Layer-17 bodies under mass 10 are pushed with 4 * mass * Speed at the hit point,
            // their speed capped at 13, and the rider passes on.
            if (hit.transform.gameObject.layer == 17)
            {
                ObjHit = hit.transform.GetComponent<Rigidbody>();
                if (ObjHit.mass < 10)
                {
                    ObjHit.AddForceAtPosition(transform.forward * ObjHit.mass * 4f * Speed, hit.point);
                    if (ObjHit.velocity.magnitude > 13)
                    {
                        ObjHit.velocity = ObjHit.velocity.normalized * 13;
                    }
                    return true;
                }
            }

            // Climbability uses the vertical part of up minus normal. Standing upright before a
            // 45-degree ramp rising ahead gives about 0.29, under 0.8, so the rider continues; a
            // vertical wall gives 1.
            float NormalDiffY = (_transform.up - hit.normal).y;
            if (NormalDiffY < 0)
                NormalDiffY *= -1;
            if (NormalDiffY < 0.8f)
                return true;

            Vector3 CoTop = hit.normal;
            CoTop.y = 0;
            CoTop = CoTop.normalized;

            // When the rider is tipped over (up.y below 0.1) and hits a floor-like normal, the
            // rotation is reset to upright.
            if (hit.normal.y > 0.9f && _transform.up.y < 0.1f)
            {
                _transform.eulerAngles = Vector3.zero;
                return false;
            }




            // Angle between the wall's flattened normal and the rider's forward; about 180 means
            // head-on.
            float WallAngle = Vector3.Angle(CoTop, _transform.forward);

            if (WallAngle < 145)
            {
                if (ObjHit)
                {
                    if (ObjHit.mass < 20)
                    {
                        ObjHit.AddForceAtPosition(transform.forward * ObjHit.mass * 22f * Speed, hit.point);
                    }
                    else
                    {
                        ObjHit.AddForceAtPosition(transform.forward * ObjHit.mass * 12f * Speed, hit.point);
                    }
                }

                // Glancing hit: the angle minus 90, signed by the cross product, turns the rider
                // parallel to the wall. An angle of 120 gives a 30-degree turn.
                WallAngle -= 90;



                if (Vector3.Cross(CoTop, _transform.forward).y < 0)
                {
                    WallAngle = -WallAngle;
                }

                _transform.Rotate(Vector3.up * -WallAngle);

                // A glancing hit costs 20 percent of speed.
                Speed = Speed * 0.8f;

                // A wall ride starts when the rider is airborne, not falling, doing no trick,
                // deflected more than 15 degrees and not mid-salto. It rides on the side given by
                // the deflection's sign, with 25 percent more speed and an upward push of 150 *
                // mass.
                if (!Grounded && !Falling && !WallRiding && Anim.GetInteger("Trick") == 0 && (WallAngle > 15 || WallAngle < -15) && ((SaltoRotated == 0) || SaltoRotated  > 330))
                {
                    WallRiding = true;
                    WallRideSide = 1;
                    if (WallAngle < 0)
                    {
                        WallRideSide = -1;
                    }

                    Speed *= 1.25f;
                    _rigidbody.AddForce(Vector3.up * _rigidbody.mass * 150);
                    if (Physics.Raycast(_transform.position + (_transform.forward * 0.4f), (_transform.right * WallRideSide), out hit, 1.2f, GroundMask))
                    {
                        if (hit.distance > 0.65f)
                        {
                            _transform.Translate(Vector3.right * WallRideSide * -(0.65f - hit.distance));
                        }
                    }


                    // The model's current yaw decides forward or fakie wall-ride stance; fakie
                    // uses WallRide values 2 and -2.
                    if ((Model.localEulerAngles.y > 90 && Model.localEulerAngles.y < 270) || (Model.localEulerAngles.y < -90 && Model.localEulerAngles.y > -270))
                    {
                        Model.localEulerAngles = new Vector3(0, 180, 0);
                        RunningFakie = true;
                        Anim.SetBool("Switch", true);

                        if (WallRideSide == 1)
                        {
                            Anim.SetInteger("WallRide", 2);
                        }
                        else
                        {
                            Anim.SetInteger("WallRide", -2);
                        }
                    }
                    else
                    {
                        Model.localEulerAngles = Vector3.zero;
                        RunningFakie = false;
                        Anim.SetBool("Switch", false);
                        Anim.SetInteger("WallRide", WallRideSide);
                    }
                    if (FirstPerson)
                    {
                        SetCamFirstPerson();
                    }
                }
            }
            else//reset pos
            {

                // Head-on with a layer-17 body: a light body (under 20) hit above Speed 11 is
                // pushed, its speed set to 8 if over 13, and the rider passes on. Slower or
                // heavier hits only push.
                if (ObjHit)
                {
                    if (ObjHit.mass < 20)
                    {
                        if (Speed > 11)
                        {
                            ObjHit.AddForceAtPosition(transform.forward * ObjHit.mass * 2.5f * Speed, hit.point);
                            if (ObjHit.velocity.magnitude > 13)
                            {
                                ObjHit.velocity = ObjHit.velocity.normalized * 8;
                            }
                            return true;
                        }
                        else
                        {
                            ObjHit.AddForceAtPosition(transform.forward * ObjHit.mass * 8f * Speed, hit.point);
                        }
                    }
                    else
                    {
                        ObjHit.AddForceAtPosition(transform.forward * ObjHit.mass * 2f * Speed, hit.point);
                    }
                }



                // The root is re-aimed along the model's forward, and Model yaw and RunningFakie
                // are set according to which way the model faced the wall. Returning false lets
                // Update crash or bounce.
                WallAngle = Vector3.Angle(CoTop, Model.forward);

                if (WallAngle < 90)
                {
                    _transform.forward = Model.forward;

                    _transform.Rotate(Vector3.up * 180);
                    RunningFakie = true;
                    Model.localEulerAngles = Vector3.zero;

                }
                else
                {
                    _transform.forward = Model.forward;
                    RunningFakie = false;
                    Model.localEulerAngles = new Vector3(0, 180, 0);
                }

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Matches the full path hash of layer 0's current state. Returns false while the model object
    /// is inactive, as during a ragdoll fall.
    /// </summary>
    public virtual bool IsState(int state)
    {
        if (!Anim.gameObject.activeSelf)
            return false;
        if (Anim.GetCurrentAnimatorStateInfo(0).fullPathHash == state)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// True while layer 0's current state carries the "Trick" tag.
    /// </summary>
    public virtual bool DoingTrick()
    {
        if (Anim.GetCurrentAnimatorStateInfo(0).tagHash == Animator.StringToHash("Trick"))
        {
            return true;
        }
        return false;
    }
    static int FlyState = Animator.StringToHash("Base Layer.Fly");
    static int RegularState = Animator.StringToHash("Base Layer.SitIdle");
    static int Regular2State = Animator.StringToHash("Base Layer.Regular");
    static int StateDropLeft = Animator.StringToHash("Base Layer.DropDownLeft");
    static int StateDropRight = Animator.StringToHash("Base Layer.DropDownRight");


    /// <summary>
    /// Drops off a layer-12 rail. It picks the left or right drop-in animation from the rail's
    /// direction and the model's facing, and pitches the root 80 degrees from the rail's rotation.
    /// It then moves 1.5 along the new up and 0.5 along the new forward, leaves the slide and snaps
    /// to the ground.
    /// </summary>
    public virtual void DropDown()
    {
        if (!Sliding)
            return;
        CurrentTrick = 0;
        // Cleared so the StopSlide call below does not return early.
        LockForMove = 0;
        if (_transform.forward == Sliding.right)
        {
            if (Model.localEulerAngles == Vector3.zero)
            {
                Anim.Play("DropDownLeft");
            }
            else
            {
                Model.localEulerAngles = Vector3.zero;
                Anim.Play("DropDownRight");
            }
        }
        else
        {
            if (Model.localEulerAngles == Vector3.zero)
            {
                Anim.Play("DropDownRight");
            }
            else
            {
                Model.localEulerAngles = Vector3.zero;
                Anim.Play("DropDownLeft");
            }
        }
        _transform.rotation = Sliding.rotation;
        _transform.Rotate(Vector3.right * 80);
        _transform.position = _transform.position + (_transform.up * 1.5f);
        _transform.position = _transform.position + (_transform.forward * 0.5f);
        // Read before StopSlide, which clears Sliding.
        CopingScript Coping = (CopingScript)Sliding.GetComponent(typeof(CopingScript));
        BalanceMeter.gameObject.SetActive(false);
        StopSlide(Sliding);
        _rigidbody.isKinematic = false;
        SuperAllignWithGround();

        if (Coping && Coping.AmICorner)
        {
            _transform.position = _transform.position + (_transform.up * 0.35f);
        }
    }

    /// <summary>
    /// Throws the rider off a rail toward dir (1 or -1, from the balance end). On a layer-12 rail,
    /// going toward the rail's forward side becomes a drop-in; otherwise the rider moves 1 unit to
    /// that side and falls with a ragdoll.
    /// </summary>
    public virtual void FallOffSlide(int dir)
    {
        LockForMove = 0;
        if (Sliding && Sliding.gameObject.layer == 12 && _transform.right * dir == Sliding.forward)
        {
            DropDown();
            return;
        }
        BalanceMeter.gameObject.SetActive(false);
        StopSlide(Sliding);
        _transform.position = _transform.position + (_transform.right * dir);
        StartCoroutine(Fall(true));
    }

    /// <summary>
    /// Rail or coping transform currently being slid, null otherwise. Its BoxCollider, CopingScript
    /// and layer (12 allows drop-in) are read during slides.
    /// </summary>
    Transform Sliding;

    /// <summary>
    /// Attaches to a rail by placing the rider on it directly rather than through the lock-in
    /// glide. It refuses to chain onto a rail whose direction differs by 30 to 170 degrees. On
    /// first contact it reduces Speed by the entry angle with a 10-point allowance.
    /// </summary>
    public virtual void Slideold(Transform trans, float railwidth, bool rightonly)
    {
        if (VertPoint != Vector3.zero)
            return;

        if (Falling)
            return;

        if (rightonly && Grounded)
            return;
        float Angle = _transform.eulerAngles.y - trans.eulerAngles.y;



        if (Angle > 180)
            Angle -= 360;
        if (Angle < -180)
            Angle += 360;

        // Approaches between 65 and 115 degrees from the rail, on either side, are left for wall
        // riding.
        if ((Angle > 65 && Angle < 115) || (Angle > -115 && Angle < -65))//for allowing wallride!
            return;

        //what if I come from up! FOR MULTI RAILS!

        bool SlidingAllready = false;

        if (Sliding != null)
        {
            SlidingAllready = true;
            Vector3 ObjectForward = Sliding.forward;
            ObjectForward.y = trans.forward.y;
            float RailAngle = Vector3.Angle(ObjectForward, trans.forward);
            if (RailAngle > 30 && RailAngle < 170)
                return;
        }

        if (!(SlidingAllready) && !IsState(FlyState))
        {
            Anim.SetBool("Fly", true);
            Anim.Play("Fly");
        }
        if (DoingTrick() || (Anim.GetInteger("Trick")) != 0)
        {
            FallOffSlide(1);
            return;
        }
        if (!(SlidingAllready))
        {
            SlideTime = Time.time;
            ReleaseTrickName();

            FlippedThisJump = 0;
        }

        Sounds.SlideLoop(true);
        BalanceMeter.gameObject.SetActive(true);
        BalanceMeter.localPosition = BalanceMeterPos[0];
        BalanceMeter.localEulerAngles = BalanceMeterEul[0];


        Grounded = false;
        GroundLastFrame = false;

        Sliding = trans;

        _rigidbody.isKinematic = true;



        Quaternion wanted = Model.rotation;
        float dist = Vector3.Distance(_transform.position, trans.position);
        dist -= 0.2f;



        if (Angle > 90 || Angle < -90)
        {
            _transform.rotation = trans.rotation;
            _transform.Rotate(Vector3.up * 180);
        }
        else
        {
            _transform.rotation = trans.rotation;
        }

        Model.rotation = wanted;




        // Side of the rail comes from the AngleDir sign of the rider's offset from a point 10
        // units behind. A result of 0 is treated as 1, and rightonly rails force 1.
        Vector3 otherpoint = trans.position + (_transform.forward * -10);
        Vector3 mypos = _transform.position - otherpoint;
        float dirr = AngleDir(trans.forward, mypos, Vector3.up);
        if (dirr == 0)
            dirr = 1;
        if (rightonly)
            dirr = 1;

        int CurTrick = 0;
        if (SlidingAllready)
        {
            CurTrick = Anim.GetInteger("Slide");
        }

        if (CurTrick == 1)
        {
            Model.localEulerAngles = Vector3.zero;
        }
        if (CurTrick == 2)
        {
            Model.localEulerAngles = new Vector3(0, 180, 0);
        }
        if (CurTrick > 2)
        {
            Model.rotation = wanted;
            Model.localEulerAngles = new Vector3(0, Model.localEulerAngles.y, 0);
        }









        Anim.SetInteger("Slide", CurTrick);




        Vector3 Collend = trans.position + (trans.forward * dist);
        Collend.y = Collend.y + 0.65f;
        if (CurTrick < 3)
            Collend = Collend + (trans.right * railwidth * dirr);
        _transform.position = Collend;





        if (!(SlidingAllready))
        {
            if (Angle < 0)
            {
                Angle *= -1;
            }
            if (Angle >= 180)
            {
                Angle -= 180;
            }
            // Example: a 40-degree entry gives reducer 60, raised to 70 because it is under 90, so
            // Speed 10 becomes 7.
            float reducer = 100 - Angle;
            if (reducer < 90)
            {
                reducer += 10;
            }
            Speed = (Speed / 100) * reducer;

            if (Speed < 0)
                Speed *= -1;
            Speed = Mathf.Clamp(Speed, 1, TopSpeed);
        }



        if (FirstPerson)
        {
            SetCamFirstPerson();
        }
    }

    /// <summary>
    /// Main rail attach. It rejects recent slide-jumps, vert airs, falls and side approaches, and
    /// crashes on unfinished saltos or active tricks. It then turns the root along the rail and
    /// classifies the stance into an animator Slide code from the model's relative yaw and any
    /// manual. Finally it starts a lock-in glide to the rail top.
    /// </summary>
    public virtual void Slide(Transform trans, float railwidth, bool rightonly)
    {
        if (JumpFrom == 1 && Time.time - JumpTime < 0.4f)
            return;
        if (VertPoint != Vector3.zero)
            return;

        if (Falling)
            return;

        if (rightonly && Grounded)
            return;
        // Any running glide is cancelled so this rail's glide replaces it.
        if (LockForMove > 0) LockForMove = 0;



        if (SaltoDouble || (SaltoRotated > 30 && SaltoRotated < 330))
        {
            StartCoroutine(Fall(true));
            return;

        }

        ResetSalto();
        float Angle = _transform.eulerAngles.y - trans.eulerAngles.y;


        if (Angle > 180)
            Angle -= 360;
        if (Angle < -180)
            Angle += 360;

        if ((Angle > 65 && Angle < 115) || (Angle > -115 && Angle < -65))//for allowing wallride!
            return;


        bool SlidingAllready = false;

        if (Sliding != null)
        {
            SlidingAllready = true;
        }

        if (!(SlidingAllready) && !IsState(FlyState))
        {
            Anim.SetBool("Fly", true);
            Anim.Play("Fly");
        }
        if (DoingTrick() || (Anim.GetInteger("Trick")) != 0)
        {
            FallOffSlide(1);
            return;
        }

        Transform PreviousSlide = null;
        if (!SlidingAllready)
        {
            ReleaseTrickName();
            FlippedThisJump = 0;
            SlideTime = Time.time;
        }
        else
        {
            PreviousSlide = Sliding;
        }
        Sounds.SlideLoop(true);
        BalanceMeter.gameObject.SetActive(true);
        BalanceMeter.localPosition = BalanceMeterPos[0];
        BalanceMeter.localEulerAngles = BalanceMeterEul[0];


        Grounded = false;
        GroundLastFrame = false;

        Sliding = trans;

        _rigidbody.isKinematic = true;






        // The larger of the collider's depth and width counts as the rail length. SlidePos sits
        // half of it ahead of the rail pivot, and SlideDist is that half plus 1.5.
        float RailLength = ((BoxCollider)trans.GetComponent(typeof(BoxCollider))).size.z;
        float SizeX = ((BoxCollider)trans.GetComponent(typeof(BoxCollider))).size.x;
        if (SizeX > RailLength)
        {
            RailLength = SizeX;
        }

        SlideDist = RailLength * 0.5f;
        SlidePos = trans.position + (trans.forward * SlideDist);
        SlideDist += 1.5f;



        // Model yaw relative to the rail, taken before the root turns. GetModelRot removes any
        // salto turn from the rotation restored below.
        float PrevModelTrans = Model.eulerAngles.y - trans.eulerAngles.y;
        Quaternion wanted = GetModelRot();


        float Dis = Vector3.Distance(_transform.position, trans.position);


        // ToAdd is -1 when the rider came in more than 90 degrees from the rail's forward; the
        // root then faces the rail's backward direction.
        int ToAdd = 1;
        if (Angle > 90 || Angle < -90)
        {
            ToAdd = -1;
            _transform.rotation = trans.rotation;
            _transform.Rotate(Vector3.up * 180);
        }
        else
        {
            _transform.rotation = trans.rotation;
        }
        // Only on first contact is the model put back to its earlier world rotation; chaining
        // keeps the current pose.
        if (!SlidingAllready)
        {
            Model.rotation = wanted;
        }
        //if prev slid
        Vector3 OtherPoint = trans.position + (_transform.forward * -10);
        Vector3 MyP = _transform.position - OtherPoint;
        float DirSide = AngleDir(trans.forward, MyP, Vector3.up);
        if (DirSide == 0)
            DirSide = 1;
        if (rightonly)
            DirSide = 1;
        // Chaining onto another part of the same root object keeps the previous rail side.
        if (SlidingAllready && (PreviousSlide.root == trans.root))
        {
            DirSide = SlideSide;
        }
        SlideSide = (int)DirSide;
        int CurTrick = 0;

        if (PrevModelTrans < 0)
            PrevModelTrans += 360;

        // On reverse entries 180 is removed so the yaw is measured against the travel direction,
        // then wrapped back into 0..360.
        if (ToAdd == -1)
            PrevModelTrans -= 180;

        if (0 > PrevModelTrans)
            PrevModelTrans += 360;

        int LastStyle = 0;


        // Within 30 degrees of forward gives code 1 (5 or 6 with a manual). Within 30 degrees of
        // backward gives code 2 (11 or 12) in switch stance.
        if (PrevModelTrans > 330 || PrevModelTrans < 30)
        {
            CurTrick = 1;
            if (Manual == 1)
            {
                CurTrick = 5;
            }

            if (Manual == 2)
            {
                CurTrick = 6;
            }
        }
        if (PrevModelTrans > 150 && PrevModelTrans < 210)
        {
            CurTrick = 2;

            if (Manual == 1)
            {
                CurTrick = 11;
            }

            if (Manual == 2)
            {
                CurTrick = 12;
            }
            LastStyle = 1;
        }

        // Sideways stances (3 for 30..150, 4 for 210..330) set LastStyle 2, so the glide keeps the
        // current yaw. In first person without a manual or rightonly, the model is set to exactly
        // 90 or 270. With Manual 1 or rightonly the codes become 9 or 10, with Manual 2 they
        // become 7 or 8, plus 6 when the chosen style is switch.
        if (PrevModelTrans > 30 && PrevModelTrans < 150)
        {
            CurTrick = 3;
            LastStyle = 2;
            if (FirstPerson)
                if (Manual == 0)
                    if (!rightonly)
                        Model.localEulerAngles = new Vector3(0, 90, 0);
            if (Manual == 1 || rightonly)
            {
                if (PrevModelTrans < 90)
                {
                    CurTrick = 10;
                    if (ToAdd == -1)
                    {
                        LastStyle = 0;
                    }
                    else
                    {
                        LastStyle = 1;
                    }
                    if (DirSide == -1)
                    {
                        LastStyle = 0;
                    }
                }
                else
                {
                    CurTrick = 9;
                    if (ToAdd == -1 && DirSide == 1)
                    {
                        LastStyle = 1;
                    }
                    else
                    {
                        LastStyle = 0;
                    }
                }
                if (LastStyle == 1)
                {
                    CurTrick += 6;
                }
            }
            if (Manual == 2)
            {
                if (PrevModelTrans < 90)
                {
                    CurTrick = 8;
                    if (ToAdd == -1 && DirSide == 1)
                    {
                        LastStyle = 0;
                    }
                    else
                    {
                        LastStyle = 1;
                    }
                    if (DirSide == -1)
                    {
                        LastStyle = 0;
                    }
                }
                else
                {
                    CurTrick = 7;
                    if (ToAdd == -1 && DirSide == 1)
                    {
                        LastStyle = 1;
                    }
                    else
                    {
                        LastStyle = 0;
                    }
                }
                if (LastStyle == 1)
                {
                    CurTrick += 6;
                }
            }
        }
        if (PrevModelTrans > 210 && PrevModelTrans < 330)
        {
            CurTrick = 4;
            LastStyle = 2;

            if (FirstPerson)
                if (Manual == 0)
                    if (!rightonly)
                        Model.localEulerAngles = new Vector3(0, 270, 0);
            if (Manual == 1 || rightonly)
            {
                if (PrevModelTrans < 270)
                {
                    CurTrick = 10;
                    if (ToAdd == -1 && DirSide == 1)
                    {
                        LastStyle = 0;
                    }
                    else
                    {
                        LastStyle = 1;
                    }
                    if (DirSide == -1)
                    {
                        LastStyle = 0;
                    }
                }
                else
                {
                    CurTrick = 9;
                    if (ToAdd == -1 && DirSide == 1)
                    {
                        LastStyle = 1;
                    }
                    else
                    {
                        LastStyle = 0;
                    }
                }
                if (LastStyle == 1)
                {
                    CurTrick += 6;
                }
            }
            if (Manual == 2)
            {
                if (PrevModelTrans < 270)
                {
                    CurTrick = 8;
                    if (ToAdd == -1 && DirSide == 1)
                    {
                        LastStyle = 0;
                    }
                    else
                    {
                        LastStyle = 1;
                    }
                    if (DirSide == -1)
                    {
                        LastStyle = 0;
                    }
                }
                else
                {
                    CurTrick = 7;
                    if (ToAdd == -1 && DirSide == 1)
                    {
                        LastStyle = 1;
                    }
                    else
                    {
                        LastStyle = 0;
                    }
                }
                if (LastStyle == 1)
                {
                    CurTrick += 6;
                }
            }
        }


        // LastStyle 1 rides switch; 0 and 2 ride regular.
        if (LastStyle == 1)
        {
            RunningFakie = true;
            Anim.SetBool("Switch", true);
        }
        else
        {
            RunningFakie = false;
            Anim.SetBool("Switch", false);
        }



        // Chained slides keep the current animator Slide code and set no new yaw target.
        if (SlidingAllready)
        {
            CurTrick = Anim.GetInteger("Slide");
            LastStyle = 3;
        }


        if (LastStyle != 3)
        {
            if (LastStyle == 0)
            {
                LockWantedRot = 0;
                // Regular stance targets 0, or 360 when the yaw is above 180, so the glide turns
                // the shorter way.
                if (Model.localEulerAngles.y > 180)
                    LockWantedRot = 360;
            }
            if (LastStyle == 1)
            {
                LockWantedRot = 180;
            }
            if (LastStyle == 2)
            {
                LockWantedRot = (int)(Model.localEulerAngles.y);
            }
        }

        Anim.SetInteger("Slide", CurTrick);



        // Glide target: the rider's distance from the rail pivot, laid along the rail, raised 0.65
        // and moved railwidth to the rider's side. Sideways stances 3 and 4 sit only 0.02 to the
        // side.
        Vector3 Collend = trans.position + (trans.forward * Dis);
        Collend.y = Collend.y + 0.65f;
        if ((CurTrick != 3) && (CurTrick != 4))
            Collend = Collend + (trans.right * railwidth * DirSide);
        else
            Collend = Collend + (trans.right * 0.02f * DirSide);

        LockWantedPos = Collend;
        LockForMove = 1;

        // On first contact Speed keeps (100 - entry angle) percent, so 10 at 40 degrees becomes 6.
        // It is then made positive and kept between 1 and TopSpeed.
        if (!SlidingAllready)
        {
            if (Angle < 0)
            {
                Angle *= -1;
            }
            if (Angle >= 180)
            {
                Angle -= 180;
            }
            float reducer = 100 - Angle;
            Speed = (Speed / 100) * reducer;

            if (Speed < 0)
                Speed *= -1;
            Speed = Mathf.Clamp(Speed, 1, TopSpeed);
        }



        if (FirstPerson)
        {
            SetCamFirstPerson();
        }
    }

    /// <summary>
    /// Leaves the rail unconditionally, without StopSlide's guards for lock-in glides and grounded
    /// manuals and without its camera reset.
    /// </summary>
    public virtual void ForceStopSlide()//USED ONLY WHEN END OF RAIL
    {
        Manual = 0;
        Anim.SetInteger("Manual", 0);

        ReleaseTrickName();
        Sounds.SlideLoop(false);
        BalanceMeter.gameObject.SetActive(false);
        Anim.SetInteger("Slide", 0);
        Sliding = null;

        _rigidbody.isKinematic = false;
        LockForMove = 0;
    }

    /// <summary>
    /// Leaves the given rail. It does nothing during a lock-in glide or while a grounded manual
    /// continues. It detaches only when trans is the current rail, so leaving one trigger while on
    /// another keeps the slide.
    /// </summary>
    public virtual void StopSlide(Transform trans)
    {
        if (LockForMove > 0)
        {
            return;
        }
        if (Manual != 0 && Grounded)
        {
            return;
        }
        // The manual is cleared even when not sliding.
        Manual = 0;
        Anim.SetInteger("Manual", 0);
        if (!Sliding)
        {

            return;
        }
        if (trans == Sliding)
        {

            ReleaseTrickName();
            Sounds.SlideLoop(false);



            BalanceMeter.gameObject.SetActive(false);




            Anim.SetInteger("Slide", 0);
            Sliding = null;

            _rigidbody.isKinematic = false;
        }

        if (FirstPerson)
        {
            SetCamFirstPerson();
        }
    }

    /// <summary>
    /// Ring buffer of the last five CurrentTrick values for the Variety bonus; DoneTricksCount is
    /// the next slot to write.
    /// </summary>
    int[] LastDoneTricks = new int[5];
    int DoneTricksCount = 0;

    public virtual void ResetVariety()
    {
        DoneTricksCount = 0;
        for (int i = 0; i < LastDoneTricks.Length; i++)
        {
            LastDoneTricks[i] = 0;
        }
    }

    Transform MenToMap;

    /// <summary>
    /// Called each frame to score the animator state. Fly and idle states clear the current trick.
    /// Entering a new trick state starts manuals, detects repeats and combos, pays its points and
    /// names it; holding a grab, slide or manual state pays points over time.
    /// </summary>
    public virtual void PointsForTrick()
    {
        if (IsState(FlyState) || IsState(RegularState) || IsState(Regular2State))
        {
            Doubler = 0;
            CurrentTrick = 0;
            CurrentTrickHeld = 0;
            return;
        }
        // The first matching index wins, and the method returns after handling it.
        for (int i = 0; i < TrickStates.Length; i++)
        {
            if (IsState(TrickStates[i]))
            {
                if (CurrentTrick != (i + 1))
                {
                    // Manual states (indices 18 and 31 for Manual 1, 19 and 32 for Manual 2) show
                    // the balance meter in its manual pose. If no manual was running, they start
                    // one and set JumpFrom 2.
                    if ((i == 18) || (i == 19) || (i == 31) || (i == 32))
                    {
                        if (Manual == 0)
                        {
                            if ((i == 18) || (i == 31))
                                Manual = 1;
                            if ((i == 19) || (i == 32))
                                Manual = 2;
                            Anim.SetInteger("Manual", Manual);
                            JumpFrom = 2;

                        }
                        BalanceMeter.gameObject.SetActive(true);
                        BalanceMeter.localPosition = BalanceMeterPos[1];
                        BalanceMeter.localEulerAngles = BalanceMeterEul[1];

                        ChallengeManualedFor = 0;
                    }
                    ChallengeGrabbedFor = 0;

                    bool doubled = false;
                    int TrickToApply = i;
                    // Repeat variants count up Doubler and borrow the base trick's name and points
                    // through the index stored in TrickNames.
                    if (((i >= 12) && (i < 18)) || (i == 30) || (i > 46) )
                    {
                        Doubler++;
                        doubled = true;
                        TrickToApply = int.Parse(TrickNames[i]);
                    }

                    // A base trick entered right after its listed earlier variant also counts as a
                    // repeat, for example index 0 after 12, 27 after 30, or 43 after 47.
                    if (((i < 9) && !IsGrab[i]) || (i == 27) || ((i > 42) && (i < 47)))
                    {
                        int EarlierTrick = 0;
                        if (i == 0) EarlierTrick = 12;
                        if (i == 2) EarlierTrick = 16;
                        if (i == 4) EarlierTrick = 13;
                        if (i == 5) EarlierTrick = 17;
                        if (i == 7) EarlierTrick = 14;
                        if (i == 3) EarlierTrick = 15;

                        if (i == 27) EarlierTrick = 30;
                        if (i == 43) EarlierTrick = 47;
                        if (i == 44) EarlierTrick = 48;
                        if (i == 45) EarlierTrick = 49;
                        if (i == 46) EarlierTrick = 50;





                        if (CurrentTrick == (EarlierTrick + 1))
                        {
                            Doubler++;
                            doubled = true;
                        }
                    }
                    bool NoAddPoints = false;
                    // Slide states entered right after jumping off a slide, and manual states
                    // after a manual jump, pay no entry points and take one off TricksInLine.
                    if ((i > 7 && i < 12) || (i > 19 && i < 26) || (i > 32 && i < 43))
                    {
                        ChallengeSlidedFor = 0;
                        if (JumpFrom == 1)
                        {
                            TricksInLine--;
                            NoAddPoints = true;
                        }

                    }
                    if ((i == 18) || (i == 19) || (i == 31) || (i == 32))
                    {
                        if (JumpFrom == 2)
                        {
                            TricksInLine--;
                            NoAddPoints = true;
                        }
                    }

                    TricksInLineText = "Trick Line: " + TricksInLine + "x";


                    CurrentTrick = (i + 1);
                    CurrentTrickHeld = 0;


                    // Repeats only rename the label with the multiplier and add the base points;
                    // they skip NewLastDoneTrick.
                    if (doubled)
                    {
                        ChangeTrickName(Doubler, TrickNames[TrickToApply]);
                        TrickPointsThisFly += TrickPoints[TrickToApply];
                        PointsLabelUpdate();
                        return;
                    }


                    if (!NoAddPoints)
                    {
                        TrickPointsThisFly += TrickPoints[i];
                    }

                    ShowTrickName(TrickNames[i]);
                    NewLastDoneTrick(CurrentTrick);
                }
                else if (IsGrab[CurrentTrick - 1])
                {
                    //if grab
                    CurrentTrickHeld += Time.deltaTime;


                    // Held slide and manual states pay TrickPoints per second and add to the slide
                    // or manual challenge timers. Other held grabs pay more the longer they are
                    // held: 100 points held 2 seconds pays at 300 per second.
                    if (((CurrentTrick > 8 && CurrentTrick < 13) || (CurrentTrick > 18 && CurrentTrick < 27) || (CurrentTrick > 31)))
                    {
                        TrickPointsThisFly += (int)((float)TrickPoints[i] * Time.deltaTime);

                        if (CurrentTrick == 19 || CurrentTrick == 20 || CurrentTrick == 32 || CurrentTrick == 33)
                        {
                            ChallengeManualedFor += Time.deltaTime;
                        }
                        else if (CurrentTrick > 8 && CurrentTrick < 13 || (CurrentTrick > 20 && CurrentTrick < 27) || (CurrentTrick > 33))
                        {
                            ChallengeSlidedFor += Time.deltaTime;
                        }

                    }
                    else
                    {
                        TrickPointsThisFly += (int)((float)TrickPoints[i] * Time.deltaTime * (CurrentTrickHeld + 1));
                        ChallengeGrabbedFor += Time.deltaTime;
                    }
                }

                PointsLabelUpdate();


                return;
            }
        }
    }

    /// <summary>
    /// Adds the name to the live trick-name label, or creates a new label, which adds an entry to
    /// the line, if none exists.
    /// </summary>
    public virtual void ShowTrickName(string name)
    {
        if (CurrentPtsPrefab)
        {

            ChangeTrickName(0, name);
        }
        else
        {

            SpawnTrickName(name);
        }

    }

    /// <summary>
    /// "Variety", "Sketchy" and "Perfect" are one-off popups at GUIPositions[15], shifted right by
    /// 0.1, and leave the line untouched. Any other name counts one more trick in the line, starts
    /// a new label at GUIPositions[13], and writes the name through ChangeTrickName.
    /// </summary>
    public virtual void SpawnTrickName(string trickname)
    {
        Vector3 Offset = new Vector3(GUIPositions[13].x, 1 - GUIPositions[13].y, 0);



        if (trickname.Equals("Variety"))
        {
            Offset = new Vector3(GUIPositions[15].x, 1 - GUIPositions[15].y, 0);
            Offset.x += 0.1f;
            Component Label = Instantiate(ptsPrefab, Offset, Quaternion.identity).transform;
            Label.GetComponent<GUIText>().fontSize = Mathf.RoundToInt(_ScreenWidth * 0.04f);
            Label.GetComponent<GUIText>().text = trickname;
            Label.GetComponent<GUIText>().color = Color.green;
            ((GuiTextScript)Label.GetComponent(typeof(GuiTextScript))).SizeUp();
            return;
        }
        if (trickname.Equals("Sketchy"))
        {
            Offset = new Vector3(GUIPositions[15].x, 1 - GUIPositions[15].y, 0);
            Offset.x += 0.1f;
            Component Label = Instantiate(ptsPrefab, Offset, Quaternion.identity).transform;
            Label.GetComponent<GUIText>().fontSize = Mathf.RoundToInt(_ScreenWidth * 0.04f);
            Label.GetComponent<GUIText>().text = trickname;
            Label.GetComponent<GUIText>().color = Color.red;
            ((GuiTextScript)Label.GetComponent(typeof(GuiTextScript))).SizeUp();
            return;
        }
        if (trickname.Equals("Perfect"))
        {
            Offset = new Vector3(GUIPositions[15].x, 1 - GUIPositions[15].y, 0);
            Offset.x += 0.1f;
            Component Label = Instantiate(ptsPrefab, Offset, Quaternion.identity).transform;
            Label.GetComponent<GUIText>().fontSize = Mathf.RoundToInt(_ScreenWidth * 0.04f);
            Label.GetComponent<GUIText>().text = trickname;
            Label.GetComponent<GUIText>().color = Color.green;
            ((GuiTextScript)Label.GetComponent(typeof(GuiTextScript))).SizeUp();
            return;
        }
        TricksInLine++;
        TricksInLineText = "Trick Line: " + TricksInLine + "x";
        CurTrickName = "";



        CurrentPtsPrefab = Instantiate(ptsPrefab, Offset, Quaternion.identity).transform;
        CurrentPtsPrefab.GetComponent<GUIText>().fontSize = Mathf.RoundToInt(_ScreenWidth * 0.03f);
        CurrentPtsPrefab.GetComponent<GUIText>().color = GUIColor;

        ChangeTrickName(0, trickname);

    }

    /// <summary>
    /// Builds the label text. Trick names are joined with " to ", repeats replace the last name
    /// with a multiplied form, and half-spin degrees and salto count are prefixed. After a manual,
    /// the label is released and a fresh one is spawned.
    /// </summary>
    public virtual void ChangeTrickName(int doubler, string trickname)
    {
        if (CurTrickName.EndsWith("Manual"))
        {
            ReleaseTrickName();
            SpawnTrickName(trickname);
            return;
        }
        // Empty names and "Salto" only refresh the prefixes.
        if (!trickname.Equals("") && !trickname.Equals("Salto"))
        {
            string DoubledName = GetStringForDouble(doubler) + trickname;

            if (CurTrickName != "")
            {

                // A repeat of the last name is appended again when doubler is 0; otherwise the
                // previous multiplier form is swapped for the new one. Example: "A to B" with
                // doubler 1 and name "B" strips "B" and becomes "A to Double B"; without " to ",
                // "B" becomes "Double B".
                if (CurTrickName.EndsWith(trickname))
                {
                    if (CurTrickName.Contains(" to "))
                    {
                        if (doubler == 0)
                        {
                            CurTrickName = CurTrickName + " to " + DoubledName;
                        }
                        else
                        {
                            string StrTemp = GetStringForDouble(doubler - 1) + trickname;
                            string StrNew = CurTrickName.Substring(0, CurTrickName.Length - StrTemp.Length);
                            CurTrickName = StrNew + DoubledName;
                        }
                    }
                    else
                    {
                        if (doubler == 0)
                        {
                            CurTrickName = CurTrickName + " to " + DoubledName;

                        }
                        else
                        {
                            CurTrickName = DoubledName;
                        }
                    }
                }
                else
                {
                    CurTrickName = CurTrickName + " to " + DoubledName;
                }
            }
            else
            {
                CurTrickName = DoubledName;
            }
        }

        // Example: HalfFlipsScored 2 and SaltoTimes 2 put "360 Double Flip " before the names.
        string SaltoTricks = "";
        if (SaltoTimes > 0)
        {
            SaltoTricks = GetStringForDouble(SaltoTimes - 1) + "Flip ";
        }

        float AddFlip = HalfFlipsScored;
        AddFlip *= 180;
        string FlipTricks = "";
        if (AddFlip > 0)
        {

            FlipTricks = AddFlip.ToString() + " ";
        }

        ((GUIText)CurrentPtsPrefab.GetComponent("GUIText")).text = FlipTricks + SaltoTricks + CurTrickName;
    }

    /// <summary>
    /// Calls StartMoving on the trick-name label (in game mode 1, MenuToMap gets its text first),
    /// drops the reference and clears the half-spin count. CurTrickName keeps its text until the
    /// next label is spawned.
    /// </summary>
    public virtual void ReleaseTrickName()
    {
        if (CurrentPtsPrefab == null)
            return;

        if (((MenuToMap)MenToMap.GetComponent(typeof(MenuToMap))).GameMode == 1)
        {
            ((MenuToMap)MenToMap.GetComponent(typeof(MenuToMap))).TrickNameReleased(((GUIText)CurrentPtsPrefab.GetComponent("GUIText")).text);
        }
        ((GuiTextScript)CurrentPtsPrefab.GetComponent(typeof(GuiTextScript))).StartMoving();
        CurrentPtsPrefab = null;

        HalfFlipsScored = 0;
    }
    /// <summary>
    /// Multiplier word for 1 to 14 repeats beyond the first; 0 and any value outside 1..14 give an
    /// empty string.
    /// </summary>
    public virtual string GetStringForDouble(int val)
    {
        if (val == 0)
        {
            return "";
        }
        else if (val == 1)
        {
            return "Double ";
        }
        else if (val == 2)
        {
            return "Triple ";
        }
        else if (val == 3)
        {
            return "Quadruple ";
        }
        else if (val == 4)
        {
            return "Quintuple ";
        }
        else if (val == 5)
        {
            return "Sextuple ";
        }
        else if (val == 6)
        {
            return "Septuple ";
        }
        else if (val == 7)
        {
            return "Octuple ";
        }
        else if (val == 8)
        {
            return "Nonuple ";
        }
        else if (val == 9)
        {
            return "Decuple ";
        }
        else if (val == 10)
        {
            return "Undecuple ";
        }
        else if (val == 11)
        {
            return "Duocuple ";
        }
        else if (val == 12)
        {
            return "Tredecuple ";
        }
        else if (val == 13)
        {
            return "Quattuordecuple ";
        }
        else if (val == 14)
        {
            return "Quindecuple ";
        }

        return "";

    }

    /// <summary>
    /// Returns the animator and stance to idle; does nothing before Start has assigned the
    /// animator.
    /// </summary>
    public virtual void ResetPlayer()
    {
        if (!Anim)
            return;
        RunningFakie = false;
        Model.localEulerAngles = Vector3.zero;
        Anim.SetFloat("Turn", 0);
        Anim.SetBool("Switch", false);
        Anim.SetFloat("Speed", 0);
        Anim.SetBool("Fly", false);
        Anim.SetInteger("Trick", 0);
        Anim.SetInteger("Slide", 0);
        Anim.SetInteger("Manual", 0);
        Anim.SetFloat("Crouch", 1);
        Manual = 0;
        JumpCharge = 1;
        Anim.Play("SitIdle");
    }

    int ControlWith = 0;
    int TricksInLine = 0;
    float SlideTime = 0;

    int LockForMove = 0;
    int LockWantedRot = 0;
    Vector3 LockWantedPos = Vector3.zero;

    float SkillsVertAir = 3;
    float SkillsBalance;

    Transform _transform;
    Rigidbody _rigidbody;

    float JumpTime = 0;

    int GlitchCount = 0;
    int GlitchCount2 = 0;

    int JumpFrom;

    public GameObject RagDollPfb;

    [HideInInspector]
    public float LastTranny = 0;
    [HideInInspector]
    public Transform Trannying;
    float TrannyTurn = 0;

    float SlideDist;//for rails with corners due to code !
    Vector3 SlidePos;

    int SlideSide;

    public virtual void OnGUI()
    {

        GUI.skin.label.fontSize = Mathf.RoundToInt(_ScreenWidth * 0.035f);
        Color OldCol = GUI.color;
        GUI.color = GUIColor;

        if (TricksInLine > 1)
        {
            TextAnchor OldAlignment = GUI.skin.label.alignment;
            GUI.skin.label.alignment = TextAnchor.UpperLeft;
            GUI.skin.label.fontSize = Mathf.RoundToInt(_ScreenWidth * 0.025f);
            GUI.Label(new Rect(_ScreenWidth * GUIPositions[14].x, _ScreenHeight * GUIPositions[14].y, _ScreenWidth * GUISizes[14].x, _ScreenHeight * GUISizes[14].y), TricksInLineText);
            GUI.skin.label.alignment = OldAlignment;
            GUI.skin.label.fontSize = Mathf.RoundToInt(_ScreenWidth * 0.035f);
        }

        GUI.color = OldCol;

        if (ControlWith == 1)
        {

            if (FingerOnTurn == 1)
            {
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[6].x, _ScreenHeight * GUIPositions[6].y, _ScreenWidth * GUISizes[6].x, _ScreenWidth * GUISizes[6].y), SelectText);
            }
            if (FingerOnTurn == 2)
            {
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[7].x, _ScreenHeight * GUIPositions[7].y, _ScreenWidth * GUISizes[7].x, _ScreenWidth * GUISizes[7].y), SelectText);
            }
            GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[6].x, _ScreenHeight * GUIPositions[6].y, _ScreenWidth * GUISizes[6].x, _ScreenWidth * GUISizes[6].y), LeftText);
            GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[7].x, _ScreenHeight * GUIPositions[7].y, _ScreenWidth * GUISizes[7].x, _ScreenWidth * GUISizes[7].y), RightText);
        }

        if (!Sliding)
        {
            if (Manual == 2)
            {
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[9].x, _ScreenHeight * GUIPositions[9].y, _ScreenWidth * GUISizes[9].x, _ScreenWidth * GUISizes[9].y * 0.5f), SelectText);
            }
            if (Manual == 1)
            {
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[9].x, _ScreenHeight * GUIPositions[9].y + (_ScreenWidth * GUISizes[9].y * 0.5f), _ScreenWidth * GUISizes[9].x, _ScreenWidth * GUISizes[9].y * 0.5f), SelectText);
            }

            GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[9].x, _ScreenHeight * GUIPositions[9].y, _ScreenWidth * GUISizes[9].x, _ScreenWidth * GUISizes[9].y), Man1Text);
        }


        if (!Grounded && !Sliding && !WallRiding)
        {

            if (PressingSpecial)
            {
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[1].x, _ScreenHeight * GUIPositions[1].y, _ScreenWidth * GUISizes[1].x, _ScreenWidth * GUISizes[1].y), SpecialSelect);
            }
            GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[1].x, _ScreenHeight * GUIPositions[1].y, _ScreenWidth * GUISizes[1].x, _ScreenWidth * GUISizes[1].y), SpecialTexture);
            if (PressingFlipForw)
            {
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[2].x, _ScreenHeight * GUIPositions[2].y, _ScreenWidth * GUISizes[2].x, _ScreenWidth * GUISizes[2].y), SelectText);

            }
            if (PressingFlipBack)
            {
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[3].x, _ScreenHeight * GUIPositions[3].y, _ScreenWidth * GUISizes[3].x, _ScreenWidth * GUISizes[3].y), SelectText);
            }

            GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[2].x, _ScreenHeight * GUIPositions[2].y, _ScreenWidth * GUISizes[2].x, _ScreenWidth * GUISizes[2].y), FlipForwTexture);
            GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[3].x, _ScreenHeight * GUIPositions[3].y, _ScreenWidth * GUISizes[3].x, _ScreenWidth * GUISizes[3].y), FlipBackTexture);

            if (PressingTrick != 0)
            {
                Texture2D TempText = null;
                if (PressingTrick == 1 || PressingTrick == 9)
                {
                    TempText = CircleHighLight[0];
                }
                if (PressingTrick == 2 || PressingTrick == 10)
                {
                    TempText = CircleHighLight[1];
                }
                if (PressingTrick == 3 || PressingTrick == 11)
                {
                    TempText = CircleHighLight[2];
                }
                if (PressingTrick == 4 || PressingTrick == 12)
                {
                    TempText = CircleHighLight[3];
                }
                if (PressingTrick == 5 || PressingTrick == 13)
                {
                    TempText = CircleHighLight[4];
                }
                if (PressingTrick == 6 || PressingTrick == 14)
                {
                    TempText = CircleHighLight[5];
                }
                if (PressingTrick == 7 || PressingTrick == 15)
                {
                    TempText = CircleHighLight[6];
                }
                if (PressingTrick == 8 || PressingTrick == 16)
                {
                    TempText = CircleHighLight[7];
                }


                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[0].x, _ScreenHeight * GUIPositions[0].y, _ScreenWidth * GUISizes[0].x, _ScreenWidth * GUISizes[0].y), TempText);
            }

            if (!PressingSpecial)
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[0].x, _ScreenHeight * GUIPositions[0].y, _ScreenWidth * GUISizes[0].x, _ScreenWidth * GUISizes[0].y), JumpCircle3Text);
            else
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[0].x, _ScreenHeight * GUIPositions[0].y, _ScreenWidth * GUISizes[0].x, _ScreenWidth * GUISizes[0].y), JumpCircle4Text);

        }
        else
        {
            GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[0].x, _ScreenHeight * GUIPositions[0].y, _ScreenWidth * GUISizes[0].x, _ScreenWidth * GUISizes[0].y), JumpCircle1Text);
            if (JumpCharge < 1)
            {
                float SuperSize = _ScreenWidth * 0.3f;

                SuperSize *= JumpCharge;
                float xpos = ((_ScreenWidth * 0.3f) - SuperSize) / 2;

                SuperSize = _ScreenWidth * 0.3f;

                float Percen = (1.45f - JumpCharge);
                SuperSize *= Percen;
                xpos = ((_ScreenWidth * 0.3f) - SuperSize) / 2;
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[0].x + xpos, _ScreenHeight * GUIPositions[0].y + xpos, _ScreenWidth * GUISizes[0].x * Percen, _ScreenWidth * GUISizes[0].x * Percen), JumpCircle2Text);
            }

            if (!Sliding)
            {
                if (FingerOnSpeed == 1)
                {
                    GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[4].x, _ScreenHeight * GUIPositions[4].y, _ScreenWidth * GUISizes[4].x, _ScreenWidth * GUISizes[4].y), SelectText);
                }
                if (FingerOnSpeed == 2)
                {
                    GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[5].x, _ScreenHeight * GUIPositions[5].y, _ScreenWidth * GUISizes[5].x, _ScreenWidth * GUISizes[5].y), SelectText);
                }
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[4].x, _ScreenHeight * GUIPositions[4].y, _ScreenWidth * GUISizes[4].x, _ScreenWidth * GUISizes[4].y), ForwText);
                GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[5].x, _ScreenHeight * GUIPositions[5].y, _ScreenWidth * GUISizes[5].x, _ScreenWidth * GUISizes[5].y), BackText);
            }
            else
            {
                if (Sliding.gameObject.layer == 12)
                {
                    GUI.DrawTexture(new Rect(_ScreenWidth * GUIPositions[1].x, _ScreenHeight * GUIPositions[1].y, _ScreenWidth * GUISizes[1].x, _ScreenWidth * GUISizes[1].y), DropDownText);
                }
            }
        }

    }

    public Texture2D DropDownText;

    Vector3 VertPoint;
    Vector3 LandPoint;
    bool HitVertPoint;
    int VertTurnTowards;
}
