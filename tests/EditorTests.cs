/*
 * Drives the custom park editor by typed command lines, reached through the menu's Custom Maps
 * entry, and checks the drawn GUI, the scene's objects and the PlayerPrefs keys a saved park is
 * written under. Each test starts on the fresh data folder the GameTest base makes, so the first
 * saved park lands in slot 0. NewPark has to run first because it reaches an empty park, and
 * PlaceKicker then picks the first kicker from the ramp menus. Saved arrays are read back through
 * PlayerPrefsX.
 */
using UnityEngine;
using Xunit;

public class EditorTests : GameTest
{
    /// <summary>
    /// Waits ten frames for the menu, then opens the editor on a new park. The Yes click answers
    /// the question that Create New brings up.
    /// </summary>
    static readonly string[] NewPark = { "frames 10", "click More..", "click Custom Maps", "click Create New", "click Yes" };
    static readonly string[] PlaceKicker = { "click RampsIcon", "click Kickers", "click Kicker" };

    [Fact]
    public void ANewParkIsBuiltAndSaved()
    {
        Run(NewPark);
        Run(PlaceKicker);
        // Moves the placed kicker, turns it once and saves. The asserts expect one Rotate to give
        // 45 degrees about y, and the spawn point to be saved at (300, 1, 300) without being
        // moved.
        Run("drag 640 400 700 300 10", "click Rotate", "click Accept", "click Save", "frames 1");
        Assert.True(Shows("Saved as park 0"));
        // A Park0Sur of 1 marks slot 0 as used. The last test shows these flags are what MapCount
        // counts.
        Assert.Equal(1, PlayerPrefs.GetInt("Park0Sur"));
        // The kicker is stored as kind 0. The last test shows that NameToKind gives 1 for a bank.
        Assert.Equal(new[] { 0 }, PlayerPrefsX.GetIntArray("Park0Kinds"));
        // A precision of 1 allows for float error in the stored rotation.
        Assert.Equal(45f, PlayerPrefsX.GetVector3Array("Park0EulerAngles")[0].y, 1);
        Assert.Equal(new Vector3(300, 1, 300), PlayerPrefsX.GetVector3("Park0SpawnPos"));
    }

    [Fact]
    public void ARampOnAnotherCantBeAcceptedUntilMoved()
    {
        Run(NewPark);
        Run(PlaceKicker);
        // Accepts the first kicker, then picks a second one, which the asserts expect to overlap
        // the first.
        Run("click Accept", "click Kicker", "frames 2");
        // While the red ring marks an overlap, Accept stays disabled, so an overlapping ramp can't
        // be placed.
        Assert.NotNull(Drawn("RedRing"));
        Assert.False(Drawn("Accept").Enabled);
        // Dragging the new kicker away ends the overlap, and after that it can be accepted, giving
        // two objects tagged Ramps.
        Run("drag 640 200 640 400 10", "frames 2");
        Assert.Null(Drawn("RedRing"));
        Run("click Accept", "frames 1");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Ramps").Length);
        // Picks a bank and then deletes the ramp clicked at 640, 360. Once the overlap is gone,
        // the ring must clear and Accept must be enabled again.
        Run("click Bank", "click EditRampsIcon", "click Delete", "clickat 640 360", "frames 2");
        Assert.Null(Drawn("RedRing"));
        Assert.True(Drawn("Accept").Enabled);
    }

    [Fact]
    public void SurroundingsSizeIndoorAndMaterialChangeThePark()
    {
        Run(NewPark);
        Run("click SurroundingsIcon", "click Evening", "click Back", "click ParkSizeIcon", "click Large", "click Back", "click InsideIcon",
            "click RampMaterialIcon", "click Metal", "frames 2");
        // Evening sets the skybox and gives the directional light a warm colour.
        Assert.Equal("SkyEvening", RenderSettings.skybox.name);
        Assert.Equal(new Color(1f, 0.8f, 0.6f), Find<Light>("Directional light").color);
        // Large together with Inside swaps the default Park1 for ParkIndoor3.
        Assert.NotNull(GameObject.Find("ParkIndoor3(Clone)"));
        Assert.Null(GameObject.Find("Park1(Clone)"));
        // Metal is read from the editor's Ramp1Mat main texture.
        Assert.Equal("RampTex5", Find<CreateCostumMapScript>("Main Camera").Ramp1Mat.mainTexture.name);
    }

    [Fact]
    public void ZoomMovesTheEditorCamera()
    {
        Run(NewPark);
        float height = Camera.main.transform.position.y;
        // A drag that starts and ends on the same point acts as a press held on the control there.
        // At 1226, 226 it lowers the camera by more than 5 units, and at 1226, 334 it raises the
        // camera back.
        Run("drag 1226 226 1226 226 30");
        Assert.True(Camera.main.transform.position.y < height - 5);
        Run("drag 1226 334 1226 334 30");
        // A precision of 0 compares to whole units, so the two holds must cancel out.
        Assert.Equal(height, Camera.main.transform.position.y, 0);
    }

    [Fact]
    public void ExitAsksThenDiscardsThePark()
    {
        Run(NewPark);
        Run(PlaceKicker);
        // The first Exit only asks. The second one confirms and goes back to the park list.
        Run("click Exit", "frames 1");
        Assert.True(Shows("Are you sure you want to exit? Changes will not be saved"));
        Run("click Exit", "frames 2");
        Assert.NotNull(Drawn("Create New"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ramps"));
        // Nothing was saved, so Park0Sur is missing and GetInt gives its default of 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Park0Sur"));
    }

    [Fact]
    public void SavedParksAreEditedAndDeleted()
    {
        Run(NewPark);
        Run(PlaceKicker);
        // Saves park 0 with a kicker and leaves to the park list.
        Run("click Accept", "click Save", "click Exit", "click Exit");
        // Builds and saves a second park holding only a bank, which becomes park 1.
        Run("click Create New", "click Yes", "click RampsIcon", "click Kickers", "click Bank", "drag 640 400 700 300 10", "click Accept", "click Save", "click Exit", "click Exit", "frames 1");
        Assert.NotNull(Drawn("Park 1"));
        // Keeps the bank's saved position so it can be compared after the delete moves the data.
        Vector3 bank = PlayerPrefsX.GetVector3Array("Park1Positions")[0];
        // The asserts show that the delete removes the kicker park and that the bank park moves
        // down into slot 0. The list then has no Park 1, and Park0Kinds becomes { 1 }.
        Run("click Delete Map", "click Yes", "frames 1");
        Assert.Null(Drawn("Park 1"));
        Assert.Equal(new[] { 1 }, PlayerPrefsX.GetIntArray("Park0Kinds"));
        // Edit Map loads slot 0 back, so the bank returns at its saved spot with no kicker.
        Run("click Edit Map", "frames 1");
        Assert.Equal(bank, GameObject.Find("Bank(Clone)").transform.position);
        Assert.Equal(new Vector3(300, 1, 300), GameObject.Find("StartPosPfb(Clone)").transform.position);
        Assert.Null(GameObject.Find("Kicker(Clone)"));
    }

    [Fact]
    public void ACustomParkIsRiddenInFreeRide()
    {
        Run(NewPark);
        Run(PlaceKicker);
        // Play Map on a saved park loads scene 10 with game mode 2, the free ride named by the
        // test.
        Run("click Accept", "click Save", "click Exit", "click Exit", "click Play Map", "frames 10");
        Assert.Equal(10, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(2, Find<MenuToMap>("MenuToMapPfb(Clone)").GameMode);
        Assert.NotNull(GameObject.Find("Park1(Clone)"));
        Assert.NotNull(GameObject.Find("Kicker(Clone)"));
        // The editor's CustomMap object must not be carried into the ride.
        Assert.Null(GameObject.Find("CustomMap"));
        // Holds the vertical axis at 1 for the ride. From the spawn at z 300, the rider must stay
        // grounded and move below z 299.
        Run("axis 0 1 60");
        Assert.True(Player.Grounded);
        Assert.True(Player.transform.position.z < 299);
    }

    [Fact]
    public void BackAndEscapeReturnToTheMenu()
    {
        // Back from Custom Maps shows the More.. menu again, which has the Customize Rider button.
        Run("frames 10", "click More..", "click Custom Maps", "click Back", "frames 1");
        Assert.NotNull(Drawn("Customize Rider"));
        // Escape must do the same as Back.
        Run("click Custom Maps", "key Escape", "frames 2");
        Assert.NotNull(Drawn("Customize Rider"));
    }

    [Fact]
    public void RampsAreKnownByNameAndParksCountedUntilAGap()
    {
        // Only the menu is loaded here. The editor's methods are then called directly, with no
        // clicks.
        Run("frames 10");
        CreateCostumMapScript editor = Find<CreateCostumMapScript>("Main Camera");
        Assert.Equal(1, editor.NameToKind("Bank(Clone)"));
        Assert.Equal(0, editor.NameToKind("Unknown"));
        // Slots 0 and 2 are used and slot 1 is empty. MapCount stops at the first gap and gives 1.
        PlayerPrefs.SetInt("Park0Sur", 1);
        PlayerPrefs.SetInt("Park2Sur", 1);
        Assert.Equal(1, editor.MapCount());
    }
}
