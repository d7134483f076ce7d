// The maps (scenes 1-9: one small park for all), the custom-map scene (10) and the prefabs the game spawns there.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Layer masks are 1 &lt;&lt; layer: GroundLayer 0 gives 1 and CustomParkLayer 13 gives 8192,
    /// so the player's GroundMask below is 8193 and covers layers 0 and 13.
    /// </summary>
    const int GroundLayer = 0, PlayerLayer = 8, RagDollLayer = 9, CopingLayer = 12, CustomParkLayer = 13;

    /// <summary>
    /// PtsPfb and RagDollPfb are built before PlayerPfb because the player's fields copy them. If
    /// they were built after, ptsPrefab and RagDollPfb would get whatever those static fields held
    /// before.
    /// </summary>
    static void MakeGamePrefabs()
    {
        PtsPfb = Prefab("ptsPrefab");
        PtsPfb.AddComponent<GUIText>();
        PtsPfb.AddComponent<GuiTextScript>();

        TrannyPfb = Prefab("TrannyPfb");
        Box(TrannyPfb, new Vector3(1, 0.5f, 0.5f), Vector3.zero, true);
        TrannyPfb.AddComponent<TrannyScript>();

        MainCamPfb = Prefab("MainCamPfb");
        MainCamPfb.tag = "MainCamera";
        MainCamPfb.AddComponent<Camera>();
        MainCamPfb.AddComponent<SmoothFollow>();
        // BalanceMeter sits at (0, −0.3, 1) in front of the camera, the same as BalanceMeterPos[0]
        // given to the player below.
        Child("BalanceFront", Child("BalanceMeter", MainCamPfb.transform, new Vector3(0, -0.3f, 1)).transform, Vector3.zero);

        RagDollPfb = Prefab("RagDollPfb");
        RagDollPfb.layer = RagDollLayer;
        RiderModel(RagDollPfb.transform);
        PartObjects(RagDollPfb.transform, BodyParts);
        PartObjects(RagDollPfb.transform, SteerParts);
        Child("Eyes", RagDollPfb.transform, new Vector3(0, 1.6f, 0.1f));
        // Both lookups must find a child, since each result is used at once on the next line.
        Transform rig = RagDollPfb.transform.Find("rig");
        Transform root = rig.Find("root");
        // The hips carry the ragdoll's body and a solid 0.4 box. Spine, chest, neck, shoulders and
        // thighs hang off them at fixed offsets, with no colliders of their own.
        GameObject hips = Child("ORG-hips", root, Vector3.zero);
        hips.AddComponent<Rigidbody>();
        Box(hips, new Vector3(0.4f, 0.4f, 0.4f), Vector3.zero, false);
        Transform chest = Child("ORG-chest", Child("ORG-spine", hips.transform, new Vector3(0, 0.2f, 0)).transform, new Vector3(0, 0.3f, 0)).transform;
        Child("Eyes", Child("ORG-neck", chest, new Vector3(0, 0.3f, 0)).transform, new Vector3(0, 0.1f, 0.1f));
        Child("ORG-upper_arm_L", Child("ORG-shoulder_L", chest, new Vector3(-0.2f, 0.2f, 0)).transform, Vector3.zero);
        Child("ORG-upper_arm_R", Child("ORG-shoulder_R", chest, new Vector3(0.2f, 0.2f, 0)).transform, Vector3.zero);
        Child("ORG-thigh_L", hips.transform, new Vector3(-0.1f, -0.1f, 0));
        Child("ORG-thigh_R", hips.transform, new Vector3(0.1f, -0.1f, 0));
        // Named bones at root's origin, with no components.
        foreach (string bone in new[] { "MCH-hips_rh_ns_ch", "MCH-hips_rh_ns_ch_001", "MCH-shoulder_rh_ns_ch_L", "MCH-shoulder_rh_ns_ch_R", "DEF-hips" })
        {
            Child(bone, root, Vector3.zero);
        }
        GameObject scooter = Child("Scooter", rig, Vector3.zero);
        scooter.AddComponent<Rigidbody>();
        Box(scooter, new Vector3(0.2f, 0.2f, 0.8f), Vector3.zero, false);
        Child("ScootBody_0", scooter.transform, Vector3.zero);
        Child("ScootSteer_0", scooter.transform, new Vector3(0, 0.5f, 0.3f));

        PlayerPfb = Prefab("PlayerPfb");
        PlayerPfb.layer = PlayerLayer;
        Rigidbody body = PlayerPfb.AddComponent<Rigidbody>();
        body.mass = 70;
        // The box is 1.6 tall and centred 0.26 up, so it spans y −0.54 to 1.06; its bottom matches
        // the model's −0.54 offset set below.
        Box(PlayerPfb, new Vector3(0.4f, 1.6f, 0.8f), new Vector3(0, 0.26f, 0), false);
        GameObject sounds = Child("Sounds", PlayerPfb.transform, Vector3.zero);
        SoundScript sound = sounds.AddComponent<SoundScript>();
        // Four one-shot sources, plus one each for DriveSound and SlideSound: six AudioSources on
        // the one Sounds object.
        sound.OneSounds = new[] { sounds.AddComponent<AudioSource>(), sounds.AddComponent<AudioSource>(), sounds.AddComponent<AudioSource>(), sounds.AddComponent<AudioSource>() };
        sound.DriveSound = sounds.AddComponent<AudioSource>();
        sound.SlideSound = sounds.AddComponent<AudioSource>();
        GameObject model = Child("NewScooter2", Child("SaltoObj", PlayerPfb.transform, Vector3.zero).transform, new Vector3(0, -0.54f, 0));
        RiderModel(model.transform);
        PartObjects(model.transform, BodyParts);
        PartObjects(model.transform, SteerParts);
        Animator anim = model.AddComponent<Animator>();
        anim.DefaultState = "SitIdle";
        RiderController(anim);
        GameObject bikeRail = Child("BikeRail", PlayerPfb.transform, new Vector3(0, -0.55f, 0));
        // The trigger box is 0.3 tall and centred at −0.55, so it spans y −0.7 to −0.4 and
        // straddles the body's bottom at −0.54.
        Box(bikeRail, new Vector3(0.2f, 0.3f, 0.8f), Vector3.zero, true);

        PlayerScript player = PlayerPfb.AddComponent<PlayerScript>();
        player.GroundMask = (1 << GroundLayer) | (1 << CustomParkLayer);
        player.Model = model.transform;
        player.SlopeObj = Child("SlopeObj", PlayerPfb.transform, new Vector3(0, -0.1f, 0.3f)).transform;
        player.EyeTransform = Child("Eyes", model.transform, new Vector3(0, 1.6f, 0.1f)).transform;
        // Both shirts must already be children of the model, as .gameObject is read on each Find
        // result at once.
        player.UnHoodedShirts = new[] { model.transform.Find("Chest-Tee").gameObject, model.transform.Find("Chest-Tank").gameObject };
        player.ptsPrefab = PtsPfb;
        player.RagDollPfb = RagDollPfb;
        // Index 0 repeats BalanceMeter's local position on the camera prefab; index 1 is 0.1 lower
        // and, per BalanceMeterEul, turned 90 degrees about z.
        player.BalanceMeterPos = new[] { new Vector3(0, -0.3f, 1), new Vector3(0, -0.4f, 1) };
        player.BalanceMeterEul = new[] { Vector3.zero, new Vector3(0, 0, 90) };
        TrickTables(player);
        player.CircleHighLight = Texs("CircleHighLight", 6);
        player.SelectText = Tex("Select");
        player.JumpCircle1Text = Tex("JumpCircle1");
        player.JumpCircle2Text = Tex("JumpCircle2");
        player.JumpCircle3Text = Tex("JumpCircle3");
        player.JumpCircle4Text = Tex("JumpCircle4");
        player.FlipForwTexture = Tex("FlipForw");
        player.FlipBackTexture = Tex("FlipBack");
        player.SpecialTexture = Tex("Special");
        player.SpecialSelect = Tex("SpecialSelect");
        player.ForwText = Tex("Forw");
        player.BackText = Tex("Back");
        player.LeftText = Tex("Left");
        player.RightText = Tex("Right");
        player.Man1Text = Tex("Manual1");
        player.Man2Text = Tex("Manual2");
        player.DropDownText = Tex("DropDown");
    }

    // The doubled tricks, each before the trick it doubles (PointsForTrick's pairs).
    static readonly int[] Doubles = { 12, 0, 13, 4, 14, 7, 15, 3, 16, 2, 17, 5, 30, 27, 47, 43, 48, 44, 49, 45, 50, 46 };

    // Placeholder trick tables: state and trick names by number; the doubled tricks name the trick they double.
    static void TrickTables(PlayerScript player)
    {
        // 51 entries cover trick numbers 0-50; the highest number in Doubles is 50.
        player.TrickStateNames = new string[51];
        player.TrickNames = new string[51];
        player.TrickPoints = new int[51];
        player.IsGrab = new bool[51];
        for (int i = 0; i < 51; i++)
        {
            player.TrickStateNames[i] = "Trick" + i;
            player.TrickNames[i] = "Trick " + i;
            // Trick 0 scores 100 and trick 50 scores 600.
            player.TrickPoints[i] = 100 + 10 * i;
            // True for 1, 6, 8-11, 18-25 and 31-42.
            player.IsGrab[i] = i == 1 || i == 6 || (i > 7 && i < 12) || (i > 17 && i < 26) || (i > 30 && i < 43);
        }
        for (int i = 0; i < Doubles.Length; i += 2)
        {
            // Each doubled trick's name becomes its base number as text: TrickNames[12] is "0" and
            // TrickNames[50] is "46".
            player.TrickNames[Doubles[i]] = Doubles[i + 1].ToString();
        }
    }

    // The rider's controller: its transitions and "Trick"-tagged states (the asset is not in the repo).
    // The code doesn't pin which value leads to which trick state; the choice made here, by TrickStateNames' index:
    // Trick 1-8 -> 0-7, 9-12 -> 26-29, 13-16 -> 43-46 (1 and 6, keys 2 and 7, are the grabs, see IsGrab);
    // Slide 1-4 -> 8-11, 5-10 -> 20-25, 11-16 -> 33-38; Manual 1, 2 -> 18, 19; WallRide 1, -1, 2, -2 -> 39-42.
    // A trick key held past TrickLength goes to the trick's doubled state and back.
    const float TrickLength = 0.5f;

    static void RiderController(Animator anim)
    {
        string[] ground = { "SitIdle", "Regular", "Fakie", "Jump", "SketchyLeft", "SketchyRight", "SketchyFakieLeft", "SketchyFakieRight" };
        string[] fly = { "Fly" };
        var tricks = new List<string>();
        // grinds[0] is Fly, so the slide transitions below have Fly as a source, and the slide
        // states sit at indexes 1-16.
        var grinds = new List<string> { "Fly" };
        // Ground states go to Fly when Fly is 1. Fly and the drop-downs land on SitIdle when Fly
        // is 0. The two manuals end on SitIdle when Manual is 0.
        var list = new List<AnimatorTransition>
        {
            Go(ground, "Fly", 1, "Fly"),
            Go(new[] { "Fly", "DropDownLeft", "DropDownRight" }, "Fly", 0, "SitIdle"),
            Go(new[] { "Trick18", "Trick19" }, "Manual", 0, "SitIdle"),
        };
        for (int v = 1; v <= 16; v++)
        {
            int trick = v <= 8 ? v - 1 : v <= 12 ? v + 17 : v + 30;
            list.Add(Go(fly, "Trick", v, "Trick" + trick));
            tricks.Add("Trick" + trick);
            // Trick numbers from v (0-7, 26-29, 43-46) appear in Doubles only at odd indexes, so
            // IndexOf gives an odd index or −1, and > 0 keeps the found ones. Trick 0 is at index
            // 1, so its doubled state is Doubles[0] = 12. Tricks 1, 6, 26, 28 and 29 have no
            // doubled state.
            int twice = Array.IndexOf(Doubles, trick);
            if (twice > 0)
            {
                string doubled = "Trick" + Doubles[twice - 1];
                list.Add(Go(new[] { "Trick" + trick }, "Trick", v, doubled, TrickLength));
                list.Add(Go(new[] { doubled }, "Trick", v, "Trick" + trick, TrickLength));
                tricks.Add(doubled);
            }
            grinds.Add("Trick" + (v <= 4 ? v + 7 : v <= 10 ? v + 15 : v + 22));
        }
        for (int v = 1; v <= 16; v++)
        {
            // Any slide state, or Fly, moves to slide v when Slide equals v, so one slide can
            // switch straight to another.
            list.Add(Go(grinds.ToArray(), "Slide", v, grinds[v]));
        }
        string[] walls = { "Trick39", "Trick40", "Trick41", "Trick42" };
        int[] wallSides = { 1, -1, 2, -2 };
        for (int w = 0; w < walls.Length; w++)
        {
            list.Add(Go(fly, "WallRide", wallSides[w], walls[w]));
        }
        // Value 0 returns every trick state (doubled ones included), every slide and every wall
        // ride to Fly. GetRange(1, 16) leaves Fly itself out of the slide sources.
        list.Add(Go(tricks.ToArray(), "Trick", 0, "Fly"));
        list.Add(Go(grinds.GetRange(1, 16).ToArray(), "Slide", 0, "Fly"));
        list.Add(Go(walls, "WallRide", 0, "Fly"));
        // Manuals start from the ground states except Jump.
        string[] onGround = Array.FindAll(ground, s => s != "Jump");
        list.Add(Go(onGround, "Manual", 1, "Trick18"));
        list.Add(Go(onGround, "Manual", 2, "Trick19"));
        anim.Transitions = list.ToArray();
        // 16 base trick states plus 11 doubled ones: 27 names.
        anim.TrickTagged = tricks.ToArray();
    }

    static AnimatorTransition Go(string[] from, string parameter, int value, string to, float exitTime = 0)
    {
        return new AnimatorTransition { From = from, Parameter = parameter, Value = value, To = to, ExitTime = exitTime };
    }

    /// <summary>
    /// Every index gets a light and a SpawnPos, but index 10 and above stop there without placing
    /// the spawn. Indexes up to 9 all build the same park.
    /// </summary>
    static void BuildMap(int index)
    {
        GameObject light = new GameObject("Directional light");
        light.AddComponent<Light>();
        GameObject spawn = new GameObject("SpawnPos");
        if (index > 9) return;
        spawn.transform.position = new Vector3(0, 0.6f, -20);

        // The ground is 200×1×200 and centred half a unit down, so its top is at y 0.
        Box(new GameObject("Ground"), new Vector3(200, 1, 200), new Vector3(0, -0.5f, 0), false);
        GameObject kicker = Box(new GameObject("Kicker"), new Vector3(4, 1, 8), Vector3.zero, false);
        kicker.transform.position = new Vector3(0, -0.2f, -5);
        kicker.transform.eulerAngles = new Vector3(-25, 0, 0);

        GameObject quarter = new GameObject("QuarterPipe");
        quarter.transform.position = new Vector3(0, 0, 40);
        GameObject wall = Box(Child("Wall", quarter.transform, new Vector3(0, 1.5f, 1)), new Vector3(8, 0.5f, 4), Vector3.zero, false);
        wall.transform.localEulerAngles = new Vector3(-60, 0, 0);
        // The deck spans y 0 to 3.2 and, with the quarter pipe at z 40, world z 43 to 45.
        Box(Child("Deck", quarter.transform, new Vector3(0, 1.6f, 4)), new Vector3(8, 3.2f, 2), Vector3.zero, false);
        GameObject back = Box(Child("BackRamp", quarter.transform, new Vector3(0, 1.475f, 5.71f)), new Vector3(8, 0.5f, 3.7f), Vector3.zero, false);
        back.transform.localEulerAngles = new Vector3(60, 0, 0);
        // A trigger on CopingLayer (12), turned 180 degrees about y. It spans world z 41 to 43 and
        // y 2.65 to 4.15, ending at the deck's front at z 43.
        GameObject coping = Child("Coping", quarter.transform, new Vector3(0, 3.4f, 2));
        coping.layer = CopingLayer;
        coping.transform.localEulerAngles = new Vector3(0, 180, 0);
        Box(coping, new Vector3(8, 1.5f, 2), Vector3.zero, true);
        coping.AddComponent<CopingScript>();

        GameObject rail = new GameObject("Rail");
        rail.transform.position = new Vector3(0, 0.4f, 22);
        // The box runs 10 ahead of the rail's origin, from world z 22 to 32 at 0.4 high.
        Box(rail, new Vector3(0.1f, 0.1f, 10), new Vector3(0, 0, 5), true);
        rail.AddComponent<RailScript>();

        GameObject dropIn = new GameObject("DropIn");
        // Just behind the deck's back at z 45, and 3.8 high against the deck top of 3.2.
        dropIn.transform.position = new Vector3(0, 3.8f, 45.5f);
        Box(dropIn, new Vector3(8, 1.2f, 1.2f), Vector3.zero, true);
        dropIn.AddComponent<DropInScript>();

        GameObject skate = new GameObject("SKATE-Parent");
        SkateParentScript spots = skate.AddComponent<SkateParentScript>();
        // All four spots share the local position (0, 0.6, −20), which is also SpawnPos's
        // position. SkateSpots must already have four slots, as s runs 0-3.
        for (int s = 0; s < 4; s++)
        {
            GameObject spot = Child("Spot" + (s + 1), skate.transform, new Vector3(0, 0.6f, -20));
            SKATEScript tricks = spot.AddComponent<SKATEScript>();
            tricks.AllTricks = new[] {
                new[] { "180 ", "", "" }, new[] { "360 ", "", "" }, new[] { "Flip ", "", "" },
                new[] { "Trick 8", "180 ", "Trick 10" }, new[] { "540 ", "", "" } };
            spots.SkateSpots[s] = spot.transform;
        }
    }

    /// <summary>
    /// Returns the object it was given, so a new object with a box can be built and stored in one
    /// line.
    /// </summary>
    static GameObject Box(GameObject go, Vector3 size, Vector3 center, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.center = center;
        box.isTrigger = trigger;
        return go;
    }
}
