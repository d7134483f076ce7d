/*
 * Runs an in-game editor for custom parks and loads saved parks for play. The object moves between
 * a slot menu (Stage 4) and an editing view (Stage 2), and OnGUI draws whichever is active every
 * frame. In the editing view, Update pans the camera when the mouse is dragged and picks placed
 * ramps by raycast. A picked ramp is parented to this transform until it is accepted or deleted.
 * Parks are stored in PlayerPrefs under keys "Park{n}…", and a zero "Sur" value marks an empty
 * slot, which ends the list. "Play Map" copies the asset references to a fresh persistent instance
 * that rebuilds the chosen slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public partial class CreateCostumMapScript: MonoBehaviour
{
	/// <summary>
	/// Stores the camera's starting pose so that Back, Escape and Exit can restore it, and caches
	/// the slot count for the menu.
	/// </summary>
	public virtual void  Start ()
	{
		StartPos = transform.position;
		StartEul = transform.eulerAngles;
		
		// This cache does not update itself, so save, delete and DestroyAll each refresh it after
		// changing the stored slots.
		SavedCustoms = MapCount ();
		
		// The message is sent only when a MenuScript sits on the same object.
		if(GetComponent(typeof(MenuScript)))
		{
			(GetComponent(typeof(MenuScript)) as MenuScript).Commercial.SendMessage("RequestInterstitialLoad");
		}
	}
	
	public Material MenuSkybox;
	public Texture2D ZoomInTexture;
	public Texture2D ZoomOutTexture;
	public Texture2D RedRingTexture;
	
	/// <summary>
	/// These three arrays are all indexed by the surroundings index (CurrentSur), so their lengths
	/// and orders must match.
	/// </summary>
	public Color[] LightColors = new Color[2];
	public Material[] SkyboxMaterials = new Material[2];
	public GameObject[] Terrains = new GameObject[2];
	
	/// <summary>
	/// Both arrays are indexed by the park size (CurrentPark), and ParkInside chooses between them.
	/// </summary>
	public GameObject[] Parks = new GameObject[2];
	public GameObject[] ParksIndoor = new GameObject[2];
	bool ParkInside;
	
	/// <summary>
	/// A prefab's position in this array is the "kind" number that is saved, so reordering it
	/// changes what existing saved parks load.
	/// </summary>
	public GameObject[] Ramps = new GameObject[2];
	public Material Ramp1Mat;
	public Material Ramp2Mat;
	/// <summary>
	/// Read in pairs: material choice i uses entries 2i and 2i+1.
	/// </summary>
	public Texture2D[] RampTextures = new Texture2D[6];
	
	/// <summary>
	/// These are the current selections that SavePark writes and the loaders restore.
	/// </summary>
	int CurrentRampMat;
	int CurrentSur;
	int CurrentPark;
	
	/// <summary>
	/// These are the spawned scene objects. InstRamp is the ramp being edited and, while held, is a
	/// child of this transform.
	/// </summary>
	GameObject InstPark;
	GameObject InstTerrain;
	GameObject InstRamp;
	
	public Transform ShowSurroundTrans;
	public Transform ShowParkTrans;
	
	Vector3 StartPos;
	Vector3 StartEul;
	
	/// <summary>
	/// Holds the last view chosen through CheckIfMovePos, where 0 means the park view.
	/// </summary>
	int CamPosition;
	/// <summary>
	/// 4 shows the slot menu and 2 shows the editor. The object starts in the menu.
	/// </summary>
	int Stage = 4;
	int ShownRamp;
	/// <summary>
	/// Set through RampSet. When false, the accept button is disabled and leaving ramp editing
	/// destroys the held ramp instead of placing it.
	/// </summary>
	bool AcceptedPlace = true;
	
	public LayerMask Raycastmask;
	
	int SavedCustoms;
	/// <summary>
	/// IDPark is the slot that SavePark writes to. ShowSaved is the Time.time up to which the
	/// "Saved" notice stays visible.
	/// </summary>
	int IDPark;
	float ShowSaved;
	
	public bool SpawnPlayableOnStart;
	public int LoadForPlay;
	/// <summary>
	/// When false, both Update and OnGUI return at once, so this instance shows no UI.
	/// </summary>
	bool rightplace = true;
	
	/// <summary>
	/// Rebuilds slot LoadForPlay and then destroys its own object after one frame. The park,
	/// terrain and ramps are instantiated without a parent, so they stay in the scene.
	/// </summary>
	public virtual IEnumerator Playable(){
		
		rightplace = false;
		LoadParkForPlay(LoadForPlay);
		
		yield return null;
		
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Index of the selected slot in the menu list. DeletePark moves it down by one, but never
	/// below 0.
	/// </summary>
	int PickedLoad;
	
	/// <summary>
	/// Half-widths of the area the camera can pan over, indexed by CurrentPark. The Z range is
	/// centred 40 units past the park anchor.
	/// </summary>
	public int[] ParkLimitsX = new int[2];
	public int[] ParkLimitsZ = new int[2];
	
	/// <summary>
	/// Picking a ramp from a category sets this to 1. In Update, a value of 2 snaps the camera back
	/// to the park view, and any value above 1 is reset to 0.
	/// </summary>
	int Change;
	/// <summary>
	/// While true, OnGUI shows only the exit confirmation and Update stops early.
	/// </summary>
	bool TriedToBackOut;
	
	public virtual void  Update ()
	{
		// Declared before the early return because the ramp-picking raycast at the end of Update
		// writes into it.
		RaycastHit hit = new RaycastHit();
		if(!rightplace) return;
		
		// Counts seconds spent editing and resets in the menu. Exit uses it to decide whether to
		// request the interstitial.
		if(Stage != 4)
			TimeSpent += Time.deltaTime;
		else TimeSpent = 0;
		
		
		// Escape in the menu does the same thing as the Back button.
		if (Stage == 4 && Input.GetKeyDown(KeyCode.Escape))
		{
			transform.position = StartPos;
			transform.eulerAngles = StartEul;
			(GetComponent(typeof(MenuScript)) as MenuScript).enabled = true;
			(GetComponent(typeof(CreateCostumMapScript)) as CreateCostumMapScript).enabled = false;
			ChangeLightColor(0);
		}
		if (Stage == 2)
		{
			// Pressing Escape a second time closes the confirmation again.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				TriedToBackOut = !TriedToBackOut;
			}
			
			
			// Returning from Update here also blocks ramp picking while the dialog is open.
			if (TriedToBackOut) return;
			
			float Sideways = 0;
			float Straight = 0;
			if (Input.GetMouseButton(0)) {
				// The pan area leaves out the left toolbar, which widens to about 0.38 of screen
				// height when a submenu column is open, and the right zoom column.
				float LeftWall = Screen.height*0.15f;
				if (NewStage > 0) LeftWall = Screen.height*0.38f;
				float RightWall = Screen.width - Screen.height*0.15f;
				if (Input.mousePosition.x > LeftWall && Input.mousePosition.x < RightWall) {
					// Input.mousePosition counts from the bottom-left corner. While the pointer is
					// in this band (30–70% of width, 10–20% of height from the bottom), the reset
					// below means no drag is produced.
					if (new Rect (Screen.width*0.3f, Screen.height*0.1f, Screen.width*0.4f, Screen.height*0.1f).Contains(Input.mousePosition)) {
						LastMousePos = Vector2.zero;
					}
					// Zero means no drag is in progress. The first frame records the position, so
					// that frame's delta is zero.
					if (LastMousePos == new Vector2 (0, 0)) {
						LastMousePos = Input.mousePosition;
					}
					if (Change == 2) {
						transform.position = ShowParkTrans.position;
						transform.rotation = ShowParkTrans.rotation;
					}
					
					if (Change > 1) Change = 0;
					Vector2 DifMousePos = (Vector2)Input.mousePosition - LastMousePos;
					
					LastMousePos = Input.mousePosition;
					// Example: going from (500,300) to (520,290) gives a delta of (20,-10), so
					// Sideways = -2 and Straight = 1. The view moves against the drag, so the
					// scene follows the pointer.
					Sideways = DifMousePos.x/10;
					Straight = DifMousePos.y/10;
					Sideways *= -1;
					Straight *= -1;
				}
				else {
					// Leaving the pan area ends the drag, so coming back in does not cause a jump.
					LastMousePos = new Vector2 (0, 0);
				}
			}
			
			if (Input.GetMouseButtonUp(0)) LastMousePos = Vector2.zero;
			
			if (Sideways != 0)
			{
				float xpos = transform.position.x;

				// The limit is checked before the step is added, so the camera can end up one step
				// past the edge.
				if (Sideways > 0 && xpos < ShowParkTrans.position.x+ParkLimitsX[CurrentPark]) {
					Vector3 NewPos = transform.position;
					NewPos.x += Sideways;
					transform.position = NewPos;
				}
				if (Sideways < 0 && xpos > ShowParkTrans.position.x-ParkLimitsX[CurrentPark]) {
					Vector3 NewPos = transform.position;
					NewPos.x += Sideways;
					transform.position = NewPos;
				}
			}
			if (Straight != 0)
			{
				float zpos = transform.position.z;
				// The Z window is [anchor.z+40-limit, anchor.z+40+limit].
				if (Straight > 0 && zpos < ShowParkTrans.position.z+40+ParkLimitsZ[CurrentPark]) {
					Vector3 NewPos = transform.position;
					NewPos.z += Straight;
					transform.position = NewPos;
				}
				if (Straight < 0 && zpos > ShowParkTrans.position.z+40-ParkLimitsZ[CurrentPark]) {
					Vector3 NewPos = transform.position;
					NewPos.z += Straight;
					transform.position = NewPos;
				}
			}
		}
		// Picking only happens in ramp-edit mode with no ramp held. Clicks on the outer 20% of the
		// width, where the toolbars are, are ignored.
		if (ChangeRamp && !InstRamp && Input.GetMouseButtonDown(0)) {
			if (Input.mousePosition.x < Screen.width*0.2f || Input.mousePosition.x > Screen.width*0.8f) return;
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 200, Raycastmask)) {
				
				MovingStartPos = false;
				// Park and terrain hits are skipped. Any other hit selects the root object, and
				// hits on the start marker also set MovingStartPos.
				if (!hit.transform.name.Contains("Park")  && !hit.transform.name.Contains ("Terrain")) {
					if (hit.transform.name.StartsWith ("StartPos")) {
						MovingStartPos = true;
						ReselectRamp (hit.transform.root.gameObject);
					}
					else ReselectRamp (hit.transform.root.gameObject);
				}
			}
		}
	}
	
	
	public virtual void  RampSet ( bool val  )
	{
		AcceptedPlace = val;
	}
	
	/// <summary>
	/// Writes every object tagged "Ramps", including a ramp still held, into slot IDPark. If no
	/// such object exists, nothing at all is written.
	/// </summary>
	public virtual void  SavePark ()
	{
		string PrefId = "Park" + IDPark.ToString();
		
		GameObject[] ramps = GameObject.FindGameObjectsWithTag("Ramps");
		if (ramps.Length == 0) return;

		int[] kinds = new int[ramps.Length];
		Vector3[] poss = new Vector3[ramps.Length];
		Vector3[] euls = new Vector3[ramps.Length];
		
		for (int i = 0; i < ramps.Length; i++) {
			// Kinds are recovered from the instance names. A name that matches no prefab is saved
			// as kind 0.
			kinds[i] = NameToKind(ramps[i].name);
			poss[i] = ramps[i].transform.position;
			euls[i] = ramps[i].transform.eulerAngles;
		}
		
		// Park and surroundings are stored plus one, so a stored 0 always means an empty slot to
		// MapCount and DeletePark.
		PlayerPrefs.SetInt(PrefId + "Park", CurrentPark+1);
		PlayerPrefs.SetInt(PrefId + "Sur", CurrentSur+1);
		PlayerPrefs.SetInt(PrefId + "RampMat", CurrentRampMat);
		
		PlayerPrefsX.SetBool (PrefId + "Inside", ParkInside);
		
		PlayerPrefsX.SetIntArray(PrefId + "Kinds", kinds);
		PlayerPrefsX.SetVector3Array(PrefId + "Positions", poss);
		PlayerPrefsX.SetVector3Array(PrefId + "EulerAngles", euls);
		
		// The start marker is found by its instance name, so exactly that object must exist when
		// saving.
		Transform spawnpos = GameObject.Find("StartPosPfb(Clone)").transform;
		PlayerPrefsX.SetVector3(PrefId + "SpawnPos", spawnpos.position);
		PlayerPrefsX.SetVector3(PrefId + "SpawnEul", spawnpos.eulerAngles);
	}
	
	/// <summary>
	/// Closes the gap left by deleting slot val by copying each later slot down one place, then
	/// clearing the last filled slot. Example with slots 0–2 and val=1: slot 2 is copied to slot 1,
	/// slot 3 is empty, so slot 2 is cleared and the loop stops.
	/// </summary>
	public virtual void  DeletePark ( int val  )
	{
		for (int i = val; i < SavedCustoms; i++) {
			// A nonzero "Sur" on the next slot means that slot exists and must be moved down.
			if (PlayerPrefs.GetInt("Park" + (i+1).ToString() + "Sur") != 0) {
				string PrefId = "Park" + (i+1).ToString();
				int tpark = PlayerPrefs.GetInt(PrefId + "Park");
				int tsur = PlayerPrefs.GetInt(PrefId + "Sur");
				
				int[] kinds = PlayerPrefsX.GetIntArray(PrefId + "Kinds");
				Vector3[] poss = PlayerPrefsX.GetVector3Array(PrefId + "Positions");
				Vector3[] euls = PlayerPrefsX.GetVector3Array(PrefId + "EulerAngles");
				
				string PrefId2 = "Park" + (i).ToString();
				PlayerPrefs.SetInt(PrefId2 + "Park", tpark);
				PlayerPrefs.SetInt(PrefId2 + "Sur", tsur);
				PlayerPrefsX.SetIntArray(PrefId2 + "Kinds", kinds);
				PlayerPrefsX.SetVector3Array(PrefId2 + "Positions", poss);
				PlayerPrefsX.SetVector3Array(PrefId2 + "EulerAngles", euls);
				PlayerPrefs.SetInt(PrefId2 + "RampMat", PlayerPrefs.GetInt(PrefId + "RampMat"));
				PlayerPrefsX.SetBool(PrefId2 + "Inside", PlayerPrefsX.GetBool(PrefId + "Inside"));
				PlayerPrefsX.SetVector3(PrefId2 + "SpawnPos", PlayerPrefsX.GetVector3(PrefId + "SpawnPos"));
				PlayerPrefsX.SetVector3(PrefId2 + "SpawnEul", PlayerPrefsX.GetVector3(PrefId + "SpawnEul"));
			}
			else {
				string PrefId = "Park" + (i).ToString();
				PlayerPrefs.SetInt(PrefId + "Park", 0);
				PlayerPrefs.SetInt(PrefId + "Sur", 0);
				
				// The cleared slot receives one-element default arrays. Its "Sur" value of 0 is
				// what actually marks it as empty.
				int[] kinds = new int[1];
				Vector3[] poss = new Vector3[1];
				
				PlayerPrefsX.SetIntArray(PrefId + "Kinds", kinds);
				PlayerPrefsX.SetVector3Array(PrefId + "Positions", poss);
				PlayerPrefsX.SetVector3Array(PrefId + "EulerAngles", poss);
				break;
			}
		}
			
		// Recounts the slots and keeps PickedLoad pointing inside the shorter list.
		SavedCustoms = MapCount();
		
		PickedLoad--;
		if (PickedLoad < 0) PickedLoad = 0;
	}
	
	string YesNoSubject = "";
	int NewStage;
	
	public virtual void  LoadParkForPlay ( int val  )
	{
		
		IDPark = val;
		string PrefId = "Park" + val.ToString();
		
		
		// Subtracting one turns the stored values back into 0-based indexes.
		int Sur = PlayerPrefs.GetInt(PrefId + "Sur") - 1; 
		int Park = PlayerPrefs.GetInt(PrefId + "Park") - 1;
		int[] kinds = PlayerPrefsX.GetIntArray(PrefId + "Kinds");
		Vector3[] poss = PlayerPrefsX.GetVector3Array (PrefId + "Positions");
		Vector3[] euls = PlayerPrefsX.GetVector3Array(PrefId + "EulerAngles");
		ParkInside = PlayerPrefsX.GetBool(PrefId + "Inside");
		DeleteAndSpawnPark (Park, ParkInside);
		CurrentPark = Park;

		// DeleteAndSpawnPark set layer 14 for editing. For play, the park and its direct children
		// are moved to layer 13.
		InstPark.layer = 13;
		foreach (Transform child in InstPark.transform) {
			child.gameObject.layer = 13;
		}
		
		DeleteAndSpawnTerrain (Sur);
		ChangeSkybox (Sur);
		ChangeLightColor (Sur);
		
		CurrentSur = Sur;
		
		CurrentRampMat = PlayerPrefs.GetInt(PrefId + "RampMat");
		ChangeRampMat(CurrentRampMat);
		
		// The loaded scene must contain an object named "SpawnPos".
		Transform spawnpos = GameObject.Find("SpawnPos").transform;

		Vector3 posss = PlayerPrefsX.GetVector3(PrefId + "SpawnPos");
		Vector3 euls2 = PlayerPrefsX.GetVector3(PrefId + "SpawnEul");
		// A zero position is treated as "no spawn saved", and the same default pose used by
		// SpawnFirst is applied.
		if (posss == Vector3.zero) {
			posss = new Vector3 (300, 1, 300);
			euls2 = new Vector3 (0, 180, 0);
		}

		spawnpos.position = posss;
		spawnpos.eulerAngles = euls2;

		// Each saved kind indexes Ramps. Positions and rotations come from the arrays at the same
		// index.
		for (int i = 0; i < kinds.Length; i++) {
			Instantiate(Ramps[kinds[i]], poss[i], Quaternion.identity).transform.eulerAngles = euls[i];
		}
	}
	
	/// <summary>
	/// Counts filled slots from 0 upward, stopping at the first empty one or at 10. Example: slots
	/// 0 and 1 filled and slot 2 empty returns 2, whatever follows.
	/// </summary>
	public virtual int MapCount ()
	{
		int rtr = 0;
		for (int i = 0; i < 10; i++) {
			if (PlayerPrefs.GetInt("Park" + i.ToString() + "Sur") == 0) break;
			rtr += 1;
		}
		return rtr;
	}
	
	public virtual int NameToKind ( string name  )
	{
		for (int i = 0; i < Ramps.Length; i++) {
			// Instantiated copies are named after their prefab with "(Clone)" added. If no name
			// matches, the method returns 0.
			if(name.Equals(Ramps[i].name + "(Clone)")) return i;
		}
		return 0;
	}
	
	public virtual void  CheckIfMovePos ( int val  )
	{
		// Does nothing if the view is already selected. Otherwise it moves the camera to the park
		// anchor (0) or the surroundings anchor.
		if (CamPosition == val) return;
		
		CamPosition = val;
		if (CamPosition == 0) {
			transform.position = ShowParkTrans.position;
			transform.rotation = ShowParkTrans.rotation;
		}
		else {
			transform.position = ShowSurroundTrans.position;
			transform.rotation = ShowSurroundTrans.rotation;
		}
	}
	
	/// <summary>
	/// Builds a new park from index 0 of every choice, using the current ParkInside value, and
	/// places the start marker at the default spawn.
	/// </summary>
	public virtual void  SpawnFirst ()
	{
		ChangeSkybox(0);
		DeleteAndSpawnTerrain(0);
		DeleteAndSpawnPark(0, ParkInside);
		ChangeRampMat(0);
		Vector3 pos = new Vector3 (300, 1, 300);
		Vector3 euls = new Vector3 (0, 180, 0);
		Instantiate(StartPosObj, pos, Quaternion.identity).transform.eulerAngles = euls;
	}
	
	/// <summary>
	/// Destroys the spawned park, terrain and all tagged ramps, and resets the selection indexes.
	/// The skybox is cleared here, so callers set another one afterwards.
	/// </summary>
	public virtual void  DestroyAll ()
	{
		if (InstTerrain)
			Destroy(InstTerrain);
		if (InstPark)
			Destroy(InstPark);
		GameObject[] delramps = GameObject.FindGameObjectsWithTag("Ramps");
		for (int i = 0; i < delramps.Length; i++) {
			Destroy(delramps[i]);
		}
		
		InstTerrain = null;
		InstPark = null;
		InstRamp = null;
		CurrentPark = 0;
		CurrentSur = 0;
		CurrentRampMat = 0;
		RenderSettings.skybox = null;
		
		SavedCustoms = MapCount();
	}
	
	public virtual void  DeleteAndSpawnPark ( int val ,   bool inside  )
	{
		// Only one park instance exists at a time. It is spawned at a fixed point and on layer 14.
		if (InstPark != null) Destroy(InstPark);
		
		Vector3 pos = new Vector3(300, 0.05f, 300);
		Vector3 euls = new Vector3 (270, 0, 0);
		if (!inside)
			InstPark = Instantiate(Parks[val], pos, Quaternion.identity);
		else
			InstPark = Instantiate(ParksIndoor[val], pos, Quaternion.identity);
		InstPark.transform.eulerAngles = euls;
		InstPark.layer = 14;
	}
	
	public virtual void  DeleteAndSpawnTerrain ( int val  )
	{
		// Only one terrain instance exists at a time. It sits just below the park's height.
		if (InstTerrain != null) Destroy(InstTerrain);
		
		Vector3 pos = new Vector3(300, -0.01f, 300);
		InstTerrain = Instantiate(Terrains[val], pos, Quaternion.identity);
		InstTerrain.transform.eulerAngles = new Vector3 (270, 0, 0);
	}
	
	public virtual void  ChangeSkybox ( int val  )
	{
		RenderSettings.skybox = SkyboxMaterials[val];
	}
	
	public virtual void  ChangeLightColor ( int val  )
	{
		(GameObject.Find("Directional light").GetComponent(typeof(Light)) as Light).color = LightColors[val];
	}
	
	
	public GameObject StartPosObj;
	bool MovingStartPos;
	
	public virtual void  DeleteRamp ()
	{
		if (InstRamp != null) {
			Destroy (InstRamp);
			InstRamp = null;
		}
	}
	/// <summary>
	/// Adds a TriggerColRamp and parents the ramp to the camera, so that panning carries it along.
	/// AcceptRampSpot undoes both steps.
	/// </summary>
	public virtual void  ReselectRamp ( GameObject ramp  )
	{
		InstRamp = ramp;
		InstRamp.AddComponent(typeof(TriggerColRamp));
		InstRamp.transform.parent = transform;
	}
	/// <summary>
	/// Turns the held ramp 45 degrees about Y, so eight presses make a full turn. Nothing happens
	/// if no ramp is held.
	/// </summary>
	public virtual void  RotRamp ()
	{
		if (InstRamp == null) return;
		Vector3 rotr = InstRamp.transform.eulerAngles;
		Vector3 rotr2 = new Vector3(rotr.x, rotr.y + 45, rotr.z);
		InstRamp.transform.eulerAngles = rotr2;
	}
	
	/// <summary>
	/// Requires a held ramp. Callers check InstRamp first. It places the ramp in world space and
	/// leaves ramp-edit mode.
	/// </summary>
	public virtual void  AcceptRampSpot ()
	{
		InstRamp.transform.parent = null;
		Destroy(InstRamp.GetComponent(typeof(TriggerColRamp)) as TriggerColRamp);
		InstRamp = null;
		ShownRamp = 0;
		Change = 0;
		ChangeRamp = false;
	}
	
	/// <summary>
	/// Changes textures on the shared Ramp1Mat and Ramp2Mat, so every ramp that uses them changes
	/// at once. Values outside 0–2 leave the textures as they are.
	/// </summary>
	public virtual void  ChangeRampMat ( int i  )
	{
		switch (i) {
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
	
	/// <summary>
	/// Compares by object reference. If the prefab is not in Ramps, it returns Ramps.Length.
	/// </summary>
	public virtual int GetRampID ( GameObject ramp  )
	{
		int rtr = 0;
		for (; rtr < Ramps.Length; rtr++) {
			if (Ramps[rtr] == ramp) return rtr;
		}
		return rtr;
	}
	
	/// <summary>
	/// Resolves the held ramp before leaving ramp mode: it keeps the ramp if the spot is accepted
	/// and destroys it otherwise.
	/// </summary>
	public virtual void  DontEditRamps ()
	{
		if (InstRamp) {
			if (AcceptedPlace) {
				AcceptRampSpot();
			}
			else {
				DeleteRamp();
			}
		}
		ChangeRamp = false;
	}
	
	
	Vector2 scrollPosition;
	/// <summary>
	/// RampCategories and RampCatPics are read at the same index in the category list.
	/// </summary>
	public RampCats[] RampCategories = new RampCats[7];
	public Texture2D[] Menu1Icons = new Texture2D[6];
	public Texture2D[] RampCatPics = new Texture2D[7];
	public Texture2D[] SurroundingsPics = new Texture2D[2];
	public Texture2D[] ParkSizePics = new Texture2D[2];
	public Texture2D[] RampMaterialPics = new Texture2D[2];
	
	public Texture2D ButtonFrame;
	public Texture2D ButtonFrame2;
	public Texture2D ButtonFrame3;
	public Texture2D ButtonFrame4;
	
	public Texture2D SaveIcon;
	public Texture2D ExitIcon;
	public Texture2D BackIcon;
	public Texture2D AcceptIcon;
	public Texture2D RotateIcon;
	public Texture2D DeleteIcon;
	
	/// <summary>
	/// Ramp-edit mode. Update only picks ramps while this is true.
	/// </summary>
	bool ChangeRamp;
	/// <summary>
	/// Vector2.zero marks "no drag in progress" for the panning code.
	/// </summary>
	Vector2 LastMousePos;
	
	bool ShowYesNoBox;
	
	public GUISkin CustomSkin;
	
	public float TimeSpent = 0;
	
	
	/// <summary>
	/// Drawing order: the exit confirmation, which returns early, then the Stage 4 menu, the Stage
	/// 2 editor, the yes/no box and finally the save notice.
	/// </summary>
	public virtual void  OnGUI ()
	{
		if(!rightplace) return;
		GUI.skin=CustomSkin;
		
		if (TriedToBackOut) {
			GUI.Box(new Rect (Screen.width*0.3f, Screen.height*0.3f, Screen.width*0.4f, Screen.height*0.4f), "");
			GUI.Label(new Rect (Screen.width*0.31f, Screen.height*0.32f, Screen.width*0.38f, Screen.height*0.2f), "Are you sure you want to exit? Changes will not be saved");
			if (GUI.Button(new Rect(Screen.width*0.31f, Screen.height*0.56f, Screen.width*0.18f, Screen.height*0.1f), "Exit")) {
				// The interstitial is only requested after more than 60 seconds of editing.
				if (TimeSpent > 60) (GetComponent(typeof(MenuScript)) as MenuScript).Commercial.gameObject.SendMessage("RequestInterstitialShow");
				(GetComponent(typeof(MenuScript)) as MenuScript).Commercial.gameObject.SendMessage("UnHideBanner");
				DeleteRamp();
				TriedToBackOut = false;
				transform.position = StartPos;
				transform.eulerAngles = StartEul;
				// The start marker is destroyed by name. The menu skybox is set after DestroyAll
				// because DestroyAll clears it.
				Destroy(GameObject.Find("StartPosPfb(Clone)"));
				DestroyAll();
				
				
				RenderSettings.skybox = MenuSkybox;
				Stage = 4;
				NewStage = 0;
				Change = 0;
			}
			if (GUI.Button(new Rect(Screen.width*0.51f, Screen.height*0.56f, Screen.width*0.18f, Screen.height*0.1f), "Cancel")) {
				TriedToBackOut = false;
			}
			return;
		}
		
		if (Stage == 4) {
			// While the yes/no box is open, all menu buttons are inert. Otherwise only the
			// selected slot's button is disabled, which marks it as the current choice.
			if (ShowYesNoBox) GUI.enabled = false;
			float buttonX = Screen.width*0.4f;
			float buttonY = Screen.height*0.2f;
			for (int i = 0; i < SavedCustoms; i++) {
				if (i >= 10) break;
				if (i == PickedLoad) GUI.enabled = false;
				if (GUI.Button(new Rect(buttonX, buttonY, Screen.width*0.2f, Screen.height*0.1f), "Park " + i.ToString())) {
					PickedLoad = i;
				}
				
				if (!ShowYesNoBox) GUI.enabled = true;
				
				// Five slots fit in each column. Example: slots 0–4 sit at x=0.4w with y from 0.2h
				// to 0.8h, and slot 5 starts a new column at x=0.7w.
				if (i == 4 || i == 9)
				{
					buttonX += Screen.width*0.3f;
					buttonY = Screen.height*0.2f;
				}
				else buttonY += Screen.height*0.15f;
			}
			if (SavedCustoms == 0) GUI.enabled = false;
			if (GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.2f, Screen.width*0.2f, Screen.height*0.1f), "Play Map"))
			{
				// This instance stops drawing. The new object gets the asset references and
				// rightplace=false so it never shows the menu, and DontDestroyOnLoad keeps it
				// alive through LoadMap(10).
				rightplace = false;
				GameObject gmo = new GameObject();
				gmo.name = "CustomMap";
				gmo.AddComponent (typeof(CreateCostumMapScript));
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).SpawnPlayableOnStart = true;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).rightplace = false;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).LoadForPlay = PickedLoad;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).LightColors = LightColors;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).SkyboxMaterials = SkyboxMaterials;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).Terrains = Terrains;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).Parks = Parks;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).ParksIndoor = ParksIndoor;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).Ramps = Ramps;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).Ramp1Mat = Ramp1Mat;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).Ramp2Mat = Ramp2Mat;
				(gmo.GetComponent (typeof(CreateCostumMapScript)) as CreateCostumMapScript).RampTextures = RampTextures;
				DontDestroyOnLoad(gmo);
				(GetComponent(typeof(MenuScript)) as MenuScript).enabled = true;
				(GetComponent(typeof(MenuScript)) as MenuScript).LoadMap(10);
			}
			
			if (!ShowYesNoBox) GUI.enabled = true;
			
			// Creating a new park is blocked at 10 slots, which matches MapCount's limit.
			if (SavedCustoms >= 10) GUI.enabled = false;
			if (GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.35f, Screen.width*0.2f, Screen.height*0.1f), "Create New"))
			{
				YesNoSubject = "Are you sure you want to create a new map?";
				ShowYesNoBox = true;
			}
			
			if (!ShowYesNoBox) GUI.enabled = true;
			
			if (SavedCustoms == 0) GUI.enabled = false;
			// Loads the picked slot into the editor view with ramp-edit mode off.
			if (GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.5f, Screen.width*0.2f, Screen.height*0.1f), "Edit Map"))
			{
				(GetComponent(typeof(MenuScript)) as MenuScript).Commercial.gameObject.SendMessage("HideBanner");
				transform.position = ShowParkTrans.position;
				transform.rotation = ShowParkTrans.rotation;
				LoadParkForEdit(PickedLoad);
				Stage = 2;
				ChangeRamp = false;
			}
			
			if (GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.65f, Screen.width*0.2f, Screen.height*0.1f), "Delete Map"))
			{
				YesNoSubject = "Are you sure you want to delete Park " + PickedLoad + "?";
				ShowYesNoBox = true;
			}
			
			if (!ShowYesNoBox) GUI.enabled = true;
			
			if (GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.1f), "Back")) {
				transform.position = StartPos;
				transform.eulerAngles = StartEul;
				(GetComponent(typeof(MenuScript)) as MenuScript).enabled = true;
				(GetComponent(typeof(CreateCostumMapScript)) as CreateCostumMapScript).enabled = false;
				ChangeLightColor(0);
			}
		}
		
		GUI.enabled = true;
		// Left toolbar: NewStage 1 opens ramp categories and 4, 5 and 6 open surroundings, park
		// size and ramp material. The second button enters ramp-edit mode and the third switches
		// between indoor and outdoor.
		if (Stage == 2) {
			GUI.Box(new Rect (0, Screen.height*0.09f, Screen.height*0.15f, Screen.height*0.9f), "");
			if (GUI.Button(new Rect(0, Screen.height*0.09f, Screen.height*0.15f, Screen.height*0.15f), Menu1Icons[0])) {
				NewStage = 1;
				DontEditRamps();
			}
			if (GUI.Button(new Rect(0, Screen.height*0.24f, Screen.height*0.15f, Screen.height*0.15f), Menu1Icons[1])) {
				if (transform.position == ShowSurroundTrans.position) {
					transform.position = ShowParkTrans.position;
					transform.rotation = ShowParkTrans.rotation;
				}
				
				ChangeRamp = true;
				Change = 0;
				NewStage = 0;
			}
			// Rebuilds the park in the other variant, resolves any held ramp and returns the
			// camera to the park view.
			if (GUI.Button(new Rect(0, Screen.height*0.39f, Screen.height*0.15f, Screen.height*0.15f), Menu1Icons[2])) {
				ParkInside = !ParkInside;
				DeleteAndSpawnPark(CurrentPark, ParkInside);
				if (InstRamp) {
					if (AcceptedPlace) {
						AcceptRampSpot();
					}
					else {
						DeleteRamp();
					}
				}
				ShownRamp = 0;
				Change = 0;
				NewStage = 0;

				transform.position = ShowParkTrans.position;
				transform.rotation = ShowParkTrans.rotation;

				DontEditRamps();
			}
			if (GUI.Button(new Rect(0, Screen.height*0.54f, Screen.height*0.15f, Screen.height*0.15f), Menu1Icons[3])) {
				NewStage = 4;
				DontEditRamps();
			}
			if (GUI.Button(new Rect(0, Screen.height*0.69f, Screen.height*0.15f, Screen.height*0.15f), Menu1Icons[4])) {
				NewStage = 5;
				DontEditRamps();
			}
			if (GUI.Button(new Rect(0, Screen.height*0.84f, Screen.height*0.15f, Screen.height*0.15f), Menu1Icons[5])) {
				NewStage = 6;
				DontEditRamps();
			}
			if (NewStage > 0) {
				GUI.Box(new Rect(Screen.height*0.15f, Screen.height*0.09f, Screen.height*0.15f, Screen.height*0.9f), "");
				// Back closes a top-level submenu. From inside a category (10–20), it returns to
				// the category list.
				if (GUI.Button(new Rect(Screen.height*0.15f, Screen.height*0.09f, Screen.height*0.15f, Screen.height*0.15f), BackIcon)) {
					if (NewStage == 1 || NewStage == 4 || NewStage == 5 || NewStage == 6) {
						NewStage = 0;
					}
					if (NewStage >= 10 && NewStage <= 20) {
						NewStage = 1;
					}
				}
				
				float rowY = 0;
				float buttonSize = Screen.height*0.15f;
				if (NewStage == 1) {
					GUI.skin.verticalScrollbar.fixedWidth = Screen.height*0.06f;
					GUI.skin.verticalScrollbarThumb.fixedWidth = Screen.height*0.06f;
					// Every row is 0.15 of screen height, and rowY is a fraction of screen height.
					scrollPosition = GUI.BeginScrollView (new Rect (Screen.height*0.15f, Screen.height*0.24f, Screen.height*0.22f, Screen.height*0.75f), scrollPosition, new Rect (0, 0, Screen.height*0.15f, Screen.height*0.15f*RampCategories.Length));
					
					for (int i = 0; i < RampCategories.Length; i++) {
						if (GUI.Button (new Rect(0, Screen.height*rowY, buttonSize, buttonSize), RampCatPics[i])) {
							// Category i is encoded as NewStage 10+i. The branch below reads it
							// back as cat.
							NewStage = 10+i;
						}
						rowY += 0.15f;
					}
					GUI.EndScrollView ();
				}
				
				if (NewStage >= 10 && NewStage <= 20) {
					int cat = NewStage-10;
					scrollPosition = GUI.BeginScrollView (new Rect (Screen.height*0.15f, Screen.height*0.24f, Screen.height*0.22f, Screen.height*0.75f), scrollPosition, new Rect (0, 0, Screen.height*0.15f, Screen.height*0.15f*RampCategories[cat].RampsInCat.Length));
					
					int i = 0;
					for (; i < RampCategories[cat].RampsInCat.Length; i++) {
						if (GUI.Button (new Rect(0, Screen.height*rowY, buttonSize, buttonSize), RampCategories[cat].PicsInCat[i])) {
							// Returns to the park view and passes the prefab's index in Ramps to
							// DeleteAndSpawnRamp.
							if (transform.position == ShowSurroundTrans.position) {
								transform.position = ShowParkTrans.position;
								transform.rotation = ShowParkTrans.rotation;
							}
							
							Change = 1;
							ShownRamp = GetRampID (RampCategories[cat].RampsInCat[i]);
							DeleteAndSpawnRamp (ShownRamp);
						}
						rowY += 0.15f;
					}
					// Lists with fewer than five entries get an empty box underneath so the column
					// keeps its height.
					if (i < 5) {
						int emptySlots = 5-i;
						GUI.Box (new Rect(0, Screen.height*rowY, buttonSize, buttonSize*emptySlots), "");
					}
					
					GUI.EndScrollView ();
				}
				
				if (NewStage == 4) {
					
					scrollPosition = GUI.BeginScrollView (new Rect (Screen.height*0.15f, Screen.height*0.24f, Screen.height*0.22f, Screen.height*0.75f), scrollPosition, new Rect (0, 0, Screen.height*0.15f, Screen.height*0.15f*SurroundingsPics.Length));
					for (int i = 0; i < SurroundingsPics.Length; i++) {
						if (GUI.Button (new Rect(0, Screen.height*rowY, buttonSize, buttonSize), SurroundingsPics[i])) {
							// One surroundings index drives the skybox, terrain and light colour
							// together.
							CurrentSur = i;
							ChangeSkybox(CurrentSur);
							DeleteAndSpawnTerrain (CurrentSur);
							ChangeLightColor(CurrentSur);
						}
						rowY += 0.15f;
					}
					GUI.EndScrollView ();
				}
				
				if (NewStage == 5) {
					
					rowY = 0.24f;
					if (GUI.Button(new Rect(Screen.height*0.15f, Screen.height*rowY, buttonSize, buttonSize), ParkSizePics[0])) {
						CurrentPark = 0;
						DeleteAndSpawnPark(CurrentPark, ParkInside);
					}
					rowY += 0.15f;
					if (GUI.Button(new Rect(Screen.height*0.15f, Screen.height*rowY, buttonSize, buttonSize), ParkSizePics[1])) {
						CurrentPark = 1;
						DeleteAndSpawnPark(CurrentPark, ParkInside);
					}
					rowY += 0.15f;
					if (GUI.Button(new Rect(Screen.height*0.15f, Screen.height*rowY, buttonSize, buttonSize), ParkSizePics[2])) {
						CurrentPark = 2;
						DeleteAndSpawnPark(CurrentPark, ParkInside);
					}
					rowY += 0.15f;
					GUI.Box(new Rect(Screen.height*0.15f, Screen.height*rowY, buttonSize, buttonSize*2), "");
				}
				if (NewStage == 6) {
					rowY = 0.24f;
					if (GUI.Button(new Rect(Screen.height*0.15f, Screen.height*rowY, buttonSize, buttonSize), RampMaterialPics[0])) {
						CurrentRampMat = 0;
						ChangeRampMat(CurrentRampMat);
					}
					rowY += 0.15f;
					if (GUI.Button(new Rect(Screen.height*0.15f, Screen.height*rowY, buttonSize, buttonSize), RampMaterialPics[1])) {
						CurrentRampMat = 1;
						ChangeRampMat(CurrentRampMat);
					}
					rowY += 0.15f;
					if (GUI.Button(new Rect(Screen.height*0.15f, Screen.height*rowY, buttonSize, buttonSize), RampMaterialPics[2])) {
						CurrentRampMat = 2;
						ChangeRampMat(CurrentRampMat);
					}
					rowY += 0.15f;
					GUI.Box(new Rect(Screen.height*0.15f, Screen.height*rowY, buttonSize, buttonSize*2), "");
				}
			}
			
			GUI.Box(new Rect (Screen.width - Screen.height*0.15f, Screen.height* 0.24f, Screen.height*0.15f, Screen.height*0.6f), "");
			// RepeatButton fires every frame it is held. The camera moves 30 units per second
			// along its forward axis within a height of 6–70, and the held ramp is moved the other
			// way so its world position stays the same.
			if (GUI.RepeatButton(new Rect(Screen.width - Screen.height*0.15f, Screen.height*0.24f, Screen.height*0.15f, Screen.height*0.15f), ZoomInTexture) && transform.position.y > 6 ) {
				transform.position = transform.position + transform.forward * 30 * Time.deltaTime;
				if (InstRamp) InstRamp.transform.position = InstRamp.transform.position + transform.forward * -30 * Time.deltaTime;
			}
			if (GUI.RepeatButton(new Rect(Screen.width - Screen.height*0.15f, Screen.height*0.39f, Screen.height*0.15f, Screen.height*0.15f), ZoomOutTexture) && transform.position.y < 70) {
				transform.position = transform.position + transform.forward * -30 * Time.deltaTime;
				if (InstRamp) InstRamp.transform.position = InstRamp.transform.position + transform.forward * 30 * Time.deltaTime;
			}
			// Saves to slot IDPark, recounts the slots and shows the notice for 2 seconds.
			if (GUI.Button(new Rect(Screen.width - Screen.height*0.15f, Screen.height*0.54f, Screen.height*0.15f, Screen.height*0.15f), SaveIcon)) {
				SavePark();
				SavedCustoms = MapCount();
				ShowSaved = Time.time+2;
			}
			if (GUI.Button(new Rect(Screen.width - Screen.height*0.15f, Screen.height*0.69f, Screen.height*0.15f, Screen.height*0.15f), ExitIcon)) {
				TriedToBackOut = true;
			}
			
			if (InstRamp) {
				// If the spot is not accepted, a red ring is drawn and only the accept button is
				// disabled. GUI is enabled again before the rotate button.
				if (!AcceptedPlace) {
					GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.3f, Screen.width*0.2f, Screen.width*0.2f), RedRingTexture);
					GUI.enabled = false;
				}
				GUI.Box(new Rect(Screen.width*0.5f - Screen.height*0.15f, Screen.height*0.84f, Screen.height*0.15f, Screen.height*0.15f), "");
				if (GUI.Button(new Rect (Screen.width*0.5f - Screen.height*0.15f, Screen.height*0.84f, Screen.height*0.15f, Screen.height*0.15f), AcceptIcon)) {
					AcceptRampSpot();
				}
				
				GUI.enabled = true;
				GUI.Box(new Rect(Screen.width*0.5f, Screen.height*0.84f, Screen.height*0.15f, Screen.height*0.15f), "");
				if (GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.84f, Screen.height*0.15f, Screen.height*0.15f), RotateIcon)) {
					RotRamp();
				}
			}
			if (ChangeRamp) 
			{
				if (InstRamp) {
					GUI.Box(new Rect(Screen.width*0.5f - Screen.height*0.3f, Screen.height*0.84f, Screen.height*0.15f, Screen.height*0.15f), "");
					// A held ramp tagged "Respawn" cannot be deleted.
					if (InstRamp.tag.Equals("Respawn")) GUI.enabled = false;
					if (GUI.Button(new Rect (Screen.width*0.5f - Screen.height*0.3f, Screen.height*0.84f, Screen.height*0.15f, Screen.height*0.15f), DeleteIcon)) {
						DeleteRamp();
					}
					GUI.enabled = true;
				}
				else GUI.Label(new Rect(Screen.width*0.4f, Screen.height*0.75f, Screen.width*0.2f, Screen.height*0.1f), "Select Ramp");
				GUI.Box(new Rect(Screen.width*0.5f + Screen.height*0.15f, Screen.height*0.84f, Screen.height*0.15f, Screen.height*0.15f), "");
				if (GUI.Button(new Rect (Screen.width*0.5f + Screen.height*0.15f, Screen.height*0.84f, Screen.height*0.15f, Screen.height*0.15f), BackIcon)) {
					DontEditRamps();
				}
			}
		}
		if (ShowYesNoBox) {
			GUI.Box(new Rect(Screen.width*0.3f, Screen.height*0.3f, Screen.width*0.4f, Screen.height*0.33f), "");
			GUI.Box(new Rect(Screen.width*0.3f, Screen.height*0.3f, Screen.width*0.4f, Screen.height*0.33f), "");
			GUI.Label(new Rect(Screen.width*0.31f, Screen.height*0.33f, Screen.width*0.38f, Screen.height*0.2f), YesNoSubject);
			if (GUI.Button(new Rect(Screen.width*0.31f, Screen.height*0.5f, Screen.width*0.18f, Screen.height*0.1f), "Yes")) {
				
				ShowYesNoBox = false;
				
				// The action is chosen by a word in the prompt text, so the prompts must keep
				// "delete" and "create".
				if (YesNoSubject.Contains("delete")) {
					DeletePark(PickedLoad);
				}
				if (YesNoSubject.Contains("create")) {
					(GetComponent(typeof(MenuScript)) as MenuScript).Commercial.gameObject.SendMessage("HideBanner");
					SpawnFirst();
					// A new park is saved into the slot just past the last filled one.
					IDPark = SavedCustoms;
					Stage = 2;
					transform.position = ShowParkTrans.position;
					transform.rotation = ShowParkTrans.rotation;
					ChangeRamp = false;
				}
			}
			if (GUI.Button(new Rect(Screen.width*0.51f, Screen.height*0.5f, Screen.width*0.18f, Screen.height*0.1f), "No")) ShowYesNoBox = false;
		}
		
		if (Time.time < ShowSaved)
		{
			// The notice shows the slot number that was just written.
			GUI.Box(new Rect(Screen.width*0.3f, Screen.height*0.9f, Screen.width*0.4f, Screen.height*0.2f), "Saved as park " + IDPark);
		}
	}
	
}
