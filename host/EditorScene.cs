// The custom-map editor's data on the menu camera: ramps by category, parks, surroundings, icons.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Fills the editor's fields from the Scenes prefab fields (Ramps, Parks, ParksIndoor,
    /// Terrains, StartPosPfb), so MakeEditorPrefabs must already have run. With Ramps still null,
    /// the category loop below throws at Ramps[...].
    /// </summary>
    static void Editor(CreateCostumMapScript editor)
    {
        editor.MenuSkybox = Mat("MenuSky");
        editor.ZoomInTexture = Tex("ZoomIn");
        editor.ZoomOutTexture = Tex("ZoomOut");
        editor.RedRingTexture = Tex("RedRing");
        editor.LightColors = new[] { Color.white, new Color(1f, 0.8f, 0.6f) };
        editor.SkyboxMaterials = new[] { Mat("SkyDay"), Mat("SkyEvening") };
        editor.Terrains = Terrains;
        editor.Parks = Parks;
        editor.ParksIndoor = ParksIndoor;
        editor.Ramps = Ramps;
        editor.Ramp1Mat = Mat("Ramp1");
        editor.Ramp2Mat = Mat("Ramp2");
        editor.RampTextures = Texs("RampTex", 6);
        GameObject showPark = new GameObject("ShowPark");
        showPark.transform.position = new Vector3(300, 30, 230);
        showPark.transform.eulerAngles = new Vector3(45, 0, 0);
        GameObject showSurround = new GameObject("ShowSurroundings");
        showSurround.transform.position = new Vector3(300, 20, 220);
        showSurround.transform.eulerAngles = new Vector3(10, 0, 0);
        editor.ShowParkTrans = showPark.transform;
        editor.ShowSurroundTrans = showSurround.transform;
        // GroundLayer is 0, so the mask is 1 << 0 = 1 and covers layer 0 alone; CustomParkLayer
        // (13) is not in it.
        editor.Raycastmask = 1 << GroundLayer;
        // Three entries, one per park size picture below; each is half the width Flat gives
        // Parks[i] (40, 60, 80 → 20, 30, 40).
        editor.ParkLimitsX = new[] { 20, 30, 40 };
        editor.ParkLimitsZ = new[] { 20, 30, 40 };
        editor.StartPosObj = StartPosPfb;
        editor.RampCategories = new RampCats[3];
        string[] categories = { "Kickers", "Rails", "Boxes" };
        // Indexes into Ramps, one row per name in categories: Kickers gets Kicker (0) and Bank
        // (1), Rails gets Rail (2), Boxes gets FunBox (3). There must be as many rows as
        // categories and as RampCategories' 3 slots, and any index of 4 or more overflows Ramps.
        int[][] inCategory = { new[] { 0, 1 }, new[] { 2 }, new[] { 3 } };
        for (int i = 0; i < categories.Length; i++)
        {
            editor.RampCategories[i] = new RampCats();
            editor.RampCategories[i].RampsInCat = new GameObject[inCategory[i].Length];
            editor.RampCategories[i].PicsInCat = new Texture2D[inCategory[i].Length];
            for (int u = 0; u < inCategory[i].Length; u++)
            {
                editor.RampCategories[i].RampsInCat[u] = Ramps[inCategory[i][u]];
                // The picture is asked for by the prefab's name, so a ramp renamed in
                // MakeEditorPrefabs also asks for another texture.
                editor.RampCategories[i].PicsInCat[u] = Tex(Ramps[inCategory[i][u]].name);
            }
        }
        editor.Menu1Icons = new[] { Tex("RampsIcon"), Tex("EditRampsIcon"), Tex("InsideIcon"), Tex("SurroundingsIcon"), Tex("ParkSizeIcon"), Tex("RampMaterialIcon") };
        editor.RampCatPics = new[] { Tex("Kickers"), Tex("Rails"), Tex("Boxes") };
        editor.SurroundingsPics = new[] { Tex("Day"), Tex("Evening") };
        editor.ParkSizePics = new[] { Tex("Small"), Tex("Medium"), Tex("Large") };
        editor.RampMaterialPics = new[] { Tex("Wood"), Tex("Concrete"), Tex("Metal") };
        editor.SaveIcon = Tex("Save");
        editor.ExitIcon = Tex("Exit");
        editor.BackIcon = Tex("Back");
        editor.AcceptIcon = Tex("Accept");
        editor.RotateIcon = Tex("Rotate");
        editor.DeleteIcon = Tex("Delete");
        editor.CustomSkin = new GUISkin();
    }

    /// <summary>
    /// Builds the prefabs Editor reads; Editor's index rows and the Grind child below both depend
    /// on the ramp order set here.
    /// </summary>
    static void MakeEditorPrefabs()
    {
        StartPosPfb = Prefab("StartPosPfb");
        StartPosPfb.tag = "Respawn";
        Box(StartPosPfb, new Vector3(1, 1, 1), Vector3.zero, false);

        Ramps = new[] {
            Ramp("Kicker", new Vector3(3, 0.3f, 3), new Vector3(-20, 0, 0)),
            Ramp("Bank", new Vector3(6, 0.3f, 4), new Vector3(-30, 0, 0)),
            Ramp("Rail", new Vector3(0.1f, 0.1f, 6), Vector3.zero),
            Ramp("FunBox", new Vector3(4, 0.6f, 4), Vector3.zero) };
        // Only the third ramp, Rail, gets this grind trigger, 0.1 above its origin. Its box is 0.3
        // wide against the 0.1 rail surface, and RailScript acts on what enters it. Moving Rail to
        // another place in the array puts this child on another ramp.
        GameObject grind = Child("Grind", Ramps[2].transform, new Vector3(0, 0.1f, 0));
        Box(grind, new Vector3(0.3f, 0.3f, 6), Vector3.zero, true);
        grind.AddComponent<RailScript>();

        Parks = new GameObject[3];
        ParksIndoor = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            Parks[i] = Flat("Park" + (i + 1), 40 + 20 * i);
            ParksIndoor[i] = Flat("ParkIndoor" + (i + 1), 40 + 20 * i);
        }
        Terrains = new[] { Flat("TerrainDay", 400), Flat("TerrainEvening", 400) };
    }

    // A ramp of the editor: tagged "Ramps", a trigger box around it (TriggerColRamp) and its riding surface.
    static GameObject Ramp(string name, Vector3 size, Vector3 tilt)
    {
        GameObject ramp = Prefab(name);
        ramp.tag = "Ramps";
        // In Unity a trigger only reports when one of the two colliders has a Rigidbody. Kinematic
        // keeps physics from moving the ramp, while TriggerColRamp still hears other ramps
        // entering.
        ramp.AddComponent<Rigidbody>().isKinematic = true;
        // The trigger is one unit taller and raised half a unit. For the Kicker (height 0.3) it
        // spans y −0.15 to 1.15, while the solid surface spans 0 to 0.3 before its tilt.
        Box(ramp, size + new Vector3(0, 1, 0), new Vector3(0, 0.5f, 0), true);
        GameObject surface = Child("Surface", ramp.transform, new Vector3(0, size.y * 0.5f, 0));
        // Only the surface tilts; the trigger box on the root stays level.
        surface.transform.localEulerAngles = tilt;
        Box(surface, size, Vector3.zero, false);
        return ramp;
    }

    // A park floor or terrain, modelled lying on its back as the editor turns it upright (270, 0, 0).
    static GameObject Flat(string name, float width)
    {
        GameObject flat = Prefab(name);
        // The 0.2 thickness lies wholly on negative z. After the (270, 0, 0) turn local z becomes
        // world up, so the top face sits at the object's origin height and the slab reaches 0.2
        // below it.
        Box(flat, new Vector3(width, width, 0.2f), new Vector3(0, 0, -0.1f), false);
        return flat;
    }
}
