// The engine's scene and prefab data, built in code: only the objects, components and inspector values
// that the scripts look up or a job needs. Art is a blank named placeholder (one-colour textures).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    // Prefabs and shared assets (materials), made once per start of the engine.
    public static GameObject MenuToMapPfb, AdPfb, PlayerPfb, MainCamPfb, RagDollPfb, TrannyPfb, PtsPfb, StartPosPfb;
    public static GameObject[] Ramps, Parks, ParksIndoor, Terrains;
    /// <summary>
    /// Cache of materials by name, filled by Mat, so every Mat("Shirt") returns the same Material
    /// whether the menu or MenuToMap asks. It is created only in MakePrefabs, so MakePrefabs must
    /// run before BuildMenu, or Mat fails on a null dictionary.
    /// </summary>
    static Dictionary<string, Material> Materials;
    /// <summary>
    /// Roots made through Prefab during the current MakePrefabs call. They are passed to
    /// EngineHost.MakePrefab only at its end, once their hierarchies are complete.
    /// </summary>
    static List<GameObject> Made;

    /// <summary>
    /// One row per customisation category: the first entry is the category's name and the others
    /// name its item objects. A row of n entries therefore gives n - 1 items, so the Shirt row
    /// gives 5.
    /// </summary>
    static readonly string[][] Items = {
        new[] { "Hat", "Cap", "Beanie", "Bandana" },
        new[] { "Shirt", "Chest-Tee", "Chest-Hood", "Chest-NewHoodie", "Chest-Tank", "Chest-Jersey" },
        new[] { "Pants", "Jeans", "Shorts", "Baggy" },
        new[] { "Shoes", "Sneakers", "Skate-Shoes", "High-Tops" },
        new[] { "Pads", "No-Pads", "Helmet-Pads" },
    };
    /// <summary>
    /// PartObjects keeps only the first name of each list active.
    /// </summary>
    static readonly string[] BodyParts = { "ScootBody_Classic", "ScootBody_Wide", "ScootBody_Light" };
    static readonly string[] SteerParts = { "ScootSteer_Classic", "ScootSteer_Wide", "ScootSteer_Light" };

    /// <summary>
    /// Index 0 is the menu; every other index, negative ones included, goes to BuildMap.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0) BuildMenu();
        else BuildMap(index);
    }

    /// <summary>
    /// Materials and Made are reset first because Prefab and Mat use them. MenuToMap's TrannyPfb,
    /// PlayerPfb and MainCamPfb are read only after MakeGamePrefabs has run.
    /// </summary>
    public static void MakePrefabs()
    {
        // A new dictionary and list on each call, so a second call forgets the earlier materials
        // and prefab roots.
        Materials = new Dictionary<string, Material>();
        Made = new List<GameObject>();
        AdPfb = Prefab("AdPfb");
        AdPfb.AddComponent<NJAdScript>();
        MakeGamePrefabs();
        MenuToMapPfb = Prefab("MenuToMapPfb");
        MenuToMap m = MenuToMapPfb.AddComponent<MenuToMap>();
        m.Ramp1Mat = Mat("Ramp1");
        m.Ramp2Mat = Mat("Ramp2");
        // Texs numbers its names from 1: RampTex1 to RampTex6.
        m.RampTextures = Texs("RampTex", 6);
        m.TrannyPfb = TrannyPfb;
        m.greytext = Tex("grey");
        m.yeltext = Tex("yellow");
        m.blacktext = Tex("black");
        m.ItemNamesEnabled = new string[] { "", "", "", "", "", "", "", "", "", "" };
        m.PlayerPfb = PlayerPfb;
        m.MainCamPfb = MainCamPfb;
        m.TrickListText = Tex("TrickList");
        m.GrindListText = Tex("GrindList");
        m.CustomSkin = new GUISkin();
        m.LevelUpIcon = Tex("LevelUp");
        m.AdBreakTexture = Tex("AdBreak");
        m.RewAdIcon = Tex("RewardedAd");
        MakeEditorPrefabs();
        // Every root that went through Prefab in this call is passed on in creation order,
        // including any made that way inside MakeGamePrefabs or MakeEditorPrefabs.
        foreach (GameObject prefab in Made) EngineHost.MakePrefab(prefab);
    }

    static void BuildMenu()
    {
        GameObject light = new GameObject("Directional light");
        light.AddComponent<Light>();

        GameObject rider = new GameObject("MenuRider");
        // Turned so its forward axis points along -Z, toward the camera placed at z = -3.
        rider.transform.eulerAngles = new Vector3(0, 180, 0);
        // The items per category returned here become AllCustomizations below, row for row.
        Transform[][] custom = RiderModel(rider.transform);
        GameObject circle = new GameObject("CamCircle");
        // Made inactive and handed to the menu as CircleTrans.
        circle.SetActive(false);

        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 1.2f, -3);
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        SmoothFollow follow = cam.AddComponent<SmoothFollow>();
        // The follow script and the map editor below sit on the camera but start disabled.
        follow.enabled = false;
        MenuScript menu = cam.AddComponent<MenuScript>();
        menu.SavedData = new SaveClass();
        menu.BikePartIcons = new[] { Tex("Board"), Tex("Wheels"), Tex("Grip Tape"), Tex("Pegs"), Tex("Steer"), Tex("Handle") };
        menu.greytext = Tex("grey");
        menu.yellowtext = Tex("yellow");
        menu.bluetext = Tex("blue");
        menu.FiveStars = Tex("FiveStars");
        menu.CheckBoxYes = Tex("CheckBoxYes");
        menu.SkillNames = new[] { "Jump", "Vert Air", "Spin", "Balance", "Speed", "Flip" };
        menu.MenuToMapPfb = MenuToMapPfb;
        menu.AllTips = new[] {
            "Hold Space to charge a higher jump.",
            "Steer in the air to spin: every half turn gives points.",
            "Land straight, or you fall.",
            "Spend your skill points in More.. > Rider Skills.",
            "Grind rails and copings for points.",
            "Every level unlocks more maps." };
        // Both part lists are children of the rider, with only index 0 active.
        menu.PartsBody = PartObjects(rider.transform, BodyParts);
        menu.PartsSteer = PartObjects(rider.transform, SteerParts);
        menu.AllCustomizations = new Customization[Items.Length];
        for (int i = 0; i < Items.Length; i++)
        {
            menu.AllCustomizations[i] = new Customization();
            // The name is the row's first entry, for example "Shirt". Custom holds that row's item
            // transforms.
            menu.AllCustomizations[i].name = Items[i][0];
            menu.AllCustomizations[i].Custom = custom[i];
        }
        menu.CustomMats = new[] { Mat("Hat"), Mat("Shirt"), Mat("Pants"), Mat("Shoes"), Mat("Shirt2"), Mat("Shoes2") };
        // Counts follow Items: five shirt items give ShirtNormal1 to ShirtNormal5, and three pants
        // items give PantsNormal1 to PantsNormal3.
        menu.ShirtsNormal = Texs("ShirtNormal", Items[1].Length - 1);
        menu.PantsNormal = Texs("PantsNormal", Items[2].Length - 1);
        menu.DesignMat = Mat("Design");
        menu.DesignTextures = Texs("Design", 10);
        menu.AccMaterial = new[] { Mat("Helmet"), Mat("Knee"), Mat("Elbow") };
        menu.MapTextures = Texs("Map", 9);
        // Unlike every texture from Tex, this one is orange, not white.
        menu.colorPicker = new Texture2D("ColorPicker", new Color(1f, 0.5f, 0f, 1f));
        menu.colorSelecter = Tex("ColorSelecter");
        menu.BlackText = Tex("black");
        menu.OtherGameTexts = Texs("OtherGame", 6);
        menu.ThisGameText = Tex("ThisGame");
        menu.BoardMat = Mat("Board");
        menu.WheelMat = Mat("Wheels");
        menu.GripMat = Mat("Grip");
        menu.PegsMat = Mat("Pegs");
        menu.SteerMat = Mat("Steer");
        menu.HandleMat = Mat("Handle");
        menu.SkinMats = new[] { Mat("Skin"), Mat("Skin2") };
        menu.SkinColors = new[] { new Color(1f, 0.86f, 0.73f), new Color(0.94f, 0.76f, 0.6f), new Color(0.8f, 0.6f, 0.45f), new Color(0.6f, 0.42f, 0.3f), new Color(0.38f, 0.26f, 0.18f) };
        menu.SkinTexts = Texs("Skin", 5);
        menu.CircleTrans = circle.transform;
        menu.GameModeTitles = new[] { "Classic", "S-C-O-O-T", "Free Ride" };
        menu.GameModeText = new[] {
            "Score as many points as you can in 150 seconds. Your best score on each map is saved.",
            "Land the tricks you are asked for, spot by spot. Each fall gives you a letter of S-C-O-O-T: five letters and the game is over.",
            "Ride as long as you like, with no timer." };
        menu.TrickListText = Tex("TrickList");
        menu.GrindListText = Tex("GrindList");
        menu.PlayGUITextures = Texs("PlayGUI", 10);
        menu.GUIColors = new[] { Color.white, Color.yellow, Color.green, Color.cyan, Color.red, Color.magenta, Color.blue, Color.black, Color.gray, new Color(1f, 0.5f, 0f) };
        menu.CustomSkin = new GUISkin();
        menu.NewGamePic = Texs("NewGame", 2);
        // The promos' store addresses are not in the repo: placeholders made from the games' names.
        menu.NewGameLinkAndroid = "https://play.google.com/store/apps/details?id=scooter.fe3d2";
        menu.NewGame2LinkAndroid = "https://play.google.com/store/apps/details?id=sl.scooter";
        menu.NewIconRound = Tex("NewGameIcon");
        menu.NewIconRound2 = Tex("NewGameIcon2");
        menu.NewGameFullPageAd = Tex("NewGameAd");
        menu.NewGameFullPageAd2 = Tex("NewGameAd2");
        menu.BlackCloseButton = Tex("Close");
        menu.AdPfb = AdPfb;
        menu.LevelUpIcon = Tex("LevelUp");
        menu.IAPIcons = Texs("IAP", 5);
        menu.IAPStoreIcon = Tex("Shop");
        menu.MapLockedTexture = Tex("MapLocked");
        CreateCostumMapScript editor = cam.AddComponent<CreateCostumMapScript>();
        editor.enabled = false;
        Editor(editor);

        GameObject iap = new GameObject("IAP");
        iap.AddComponent<IAPScript>();
    }

    // The rider's model: the customisation items by category (first one on), the scooter parts and what the scripts find by name.
    static Transform[][] RiderModel(Transform model)
    {
        // custom[i] has one slot fewer than Items[i], as entry 0 is the category name; item u goes
        // to slot u - 1.
        Transform[][] custom = new Transform[Items.Length][];
        for (int i = 0; i < Items.Length; i++)
        {
            custom[i] = new Transform[Items[i].Length - 1];
            for (int u = 1; u < Items[i].Length; u++)
            {
                GameObject item = Child(Items[i][u], model, Vector3.zero);
                // Only the hat category's items get the tag "HatTag".
                if (i == 0) item.tag = "HatTag";
                // The first item of each category starts active and the rest hidden.
                item.SetActive(u == 1);
                custom[i][u - 1] = item.transform;
            }
        }
        Child("Head", model, new Vector3(0, 1.6f, 0));
        Child("CamPos", model, new Vector3(0, 0.63f, 0));
        // "rig" is created inside this call's argument, and the next two lines find it by name, so
        // this line must come first.
        Child("ScootSteer_0", Child("rig", model, Vector3.zero).transform, new Vector3(0, 0.5f, 0.3f));
        Child("ScootBody_0", model.Find("rig"), new Vector3(0, 0.1f, 0));
        Child("root", model.Find("rig"), new Vector3(0, 1f, 0));
        return custom;
    }

    static GameObject[] PartObjects(Transform model, string[] names)
    {
        GameObject[] parts = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Each part is a direct child of the model at its origin.
            parts[i] = Child(names[i], model, Vector3.zero);
            parts[i].SetActive(i == 0);
        }
        return parts;
    }

    // A prefab's root: it leaves the scene (MakePrefab) once MakePrefabs has built its whole hierarchy.
    static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        Made.Add(go);
        return go;
    }

    static GameObject Child(string name, Transform parent, Vector3 localPosition)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the local position and rotation, so both are taken relative to
        // it.
        go.transform.parent = parent;
        go.transform.localPosition = localPosition;
        go.transform.localRotation = Quaternion.identity;
        return go;
    }

    static Texture2D Tex(string name)
    {
        // Each call makes a new white texture under the given name. Unlike Mat nothing is cached,
        // so two calls with one name give two textures.
        return new Texture2D(name, Color.white);
    }

    static Texture2D[] Texs(string name, int count)
    {
        Texture2D[] all = new Texture2D[count];
        // i runs from 0 but names from 1: Texs("Map", 9) gives Map1 to Map9.
        for (int i = 0; i < count; i++) all[i] = Tex(name + (i + 1));
        return all;
    }

    static Material Mat(string name)
    {
        Material mat;
        // A name seen before returns the cached material; a new name is made once and stored.
        if (!Materials.TryGetValue(name, out mat))
        {
            mat = new Material();
            mat.name = name;
            Materials[name] = mat;
        }
        return mat;
    }
}
