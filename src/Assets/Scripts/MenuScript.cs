using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using System;
using System.Globalization;

[System.Serializable]
public class MenuScript : MonoBehaviour {
	
	public SaveClass SavedData;
	
	public Texture2D[] BikePartIcons = new Texture2D[5];//0-Board , 1-Wheels, 2-Grip Tape, 3-Pegs, 4-Steer, 5-Handle
	
	public Texture2D greytext, yellowtext, bluetext, FiveStars, CheckBoxYes, BackArrow;
	
	private int[] Skills = new int[6];
	public string[] SkillNames = new string[6];
	
	public GameObject MenuToMapPfb;
	
	static bool EnableAds = true;
	

	
	public string[] AllTips = new string[6];
	private int RandomTip;

	public GameObject[] PartsBody = new GameObject[3];
	private int ActivePartsBody;
	public GameObject[] PartsSteer = new GameObject[3];
	private int ActivePartsSteer;
	
	public Customization[] AllCustomizations = new Customization[5];
	
	private int[] Selected = new int[7]; //hat,shirt,pants,shoes,helmet&pads
	
	private Transform Model;
	
	
	private int Showing;//0-menu,1-clothessheet,2-bikesheet
	
	public Material[] CustomMats = new Material[4]; //hat,shirt,pants,shoes

	
	public Texture2D[] ShirtsNormal = new Texture2D[6];
	public Texture2D[] PantsNormal = new Texture2D[3];
	
	public Material DesignMat;
	public Texture2D[] DesignTextures = new Texture2D[10];
	private int CurDesign;
	public Material[] AccMaterial = new Material[3]; //0-Helmet,1-Knee,2-Elbow
	
	public Texture2D[] MapTextures = new Texture2D[2];
	private int ShownMap;
	
	private Vector2 LastMousePos;
	
	bool ShowQuit;
	bool DenyCostum;
	
	string HighScoreText = "Highscore: ";

	[HideInInspector]
	public Transform Commercial;
	bool ShowLoad;
	
	public Texture2D colorPicker, colorSelecter, BlackText;
	
	public Texture2D[] OtherGameTexts = new Texture2D[3];
	
	public Texture2D ThisGameText;
	
	Rect ColorPanelRect = new Rect(50, 50, 200, 200);
	
	
	public Material BoardMat, WheelMat, GripMat, PegsMat, SteerMat, HandleMat;
	public Material[] SkinMats = new Material[2];
	public Color[] SkinColors = new Color[5];
	public Texture2D[] SkinTexts = new Texture2D[5];
	public string VerCode="1.15";//The current version code

	int ControlWith, Mute;
	
	float CamTargetX, CamDistance, CamHeight, CamDamping;
	Vector3 CamStartPos, CamStartRot;
	
	Transform followobj;
	
	int AccumulatedPoints, SkillPointsEarned, FreeSkillPoints, WhatToShowOnQuit, StartAcum, EndAcum;
	
	int DontShowOtherGames, DontShowRateMe, DontShowSnow;
	
	public Transform CircleTrans;//example sphere to help with cam positioning
	
	static string[] ChallengeTexts = new string[5] {"Manual for # seconds",
		"Slide/Grind for # seconds",
		"Land a # degree spin",
		"Hold a grab for # seconds",
		"Land a combo of # points"};
	
	static float[][] ChallengeVals = new float[5][] {new float[5]{5,10,15,20,25},
		new float[5]{5,10,15,20,25},
		new float[5]{540,720,900,1080,1260},
		new float[5]{1,1.3f,1.6f,1.9f,2.2f},
		new float[5]{1000,1500,2000,2500,3000}};
	
	int[] ChallengeBoard=new int[5];//Contain sthe points so far on the 5 challenges as step 0-5.
	int ChallengesCompleted;
	
	public string[] GameModeTitles = new string[3];
	int CurrentGameMode;//0-classic , 1-sCoOt 2-freeride
	
	bool ShowTrickList;
	public Texture2D TrickListText, GrindListText;
	
	bool ShowGameModeExpl;
	public string[] GameModeText = new string[3];
	
	int ShowNewControls;//0 dont show, 1-show first new control list, 2-show second explanation
	
	public Texture2D[] PlayGUITextures = new Texture2D[10];//0-ScootTilt,1-Jump,2-180Left,3-180Right,4-GrabFront,5-GrabLeft,
	//6-GrabRight,7-GrabRear,8-ToItemJump
	Vector2[] PlayGUIPositions = new Vector2[16];
	Vector2[] PlayGUISizes = new Vector2[16];
	
	Vector2[] PlayGUIStandardPos = new Vector2[16];
	int DragTexture;
	
	Vector2 DragOffset;
	bool GUIGrounded=true;
	bool[] ShownWhileGrounded= new bool[16]{true,false,false,false,true,true,false,false,false,
		true,true,true,true,true,true,true};
	bool[] ShownWhileInAir = new bool[16]{true,true,true,true,false,false,false,false,false,
		true,true,true,true,true,true,true};


	bool ShowGUIOptions=true;
	public Color[] GUIColors = new Color[10];
	int ActiveGUIColor;
	float ShowMoveLabelTime;

	int ToFlyOut;
	
	int IsCamFirstPerson=0;
	
	
	bool ShowGrindList;
	
	
	public GUISkin CustomSkin;
	public GUISkin AdSkin;//The skin that will be placed on top of game sometimes
	
	
	int ShowNewGame;
	public Texture2D[] NewGamePic = new Texture2D[2];
	
	int GraphicsQuality;

	public string NewGameLinkAndroid="", NewGame2LinkAndroid="", NewGameLinkIphone="",NewGame2LinkIphone="";
	
	bool ShowIAP; //only show iap store if ads are visible
	public bool AdsRemoved;
	public Texture2D NoAdsIcon;
	
	public Texture2D NewIconRound, NewIconRound2, NewGameFullPageAd, NewGameFullPageAd2, BlackCloseButton;
	
	public GameObject AdPfb;
	
	bool AdForNewActive;
	
	float ShowLevelUpTime;
	bool ShowLevelUp;
	int XPCount;
	public Texture2D LevelUpIcon;
	public Texture2D[] IAPIcons = new Texture2D[5];
	public Texture2D IAPStoreIcon;
	
	int ActiveNewAd; // 0 = FE3D 2, 1 = SL:Scooter
	
	bool ShowIAPStore, BuyingIAP, IAPFailed;
	string[] IAPPrices = new string[5];
	string IAPStoreTitle="In App Purchases";
	
	int[] MapUnlockedAtLevel = new int[9] {0,2,5,8,11,14,17,20,23};
	
	public Texture2D MapLockedTexture;
	
	public virtual IEnumerator Start(){ //Runs before first time Update
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		

		AdsRemoved = IsAdsRemoved();
		
		
		if(AdsRemoved == false){ //spawn Commercial-pfb and set destroy on load
			GameObject FindCom = GameObject.Find("AdPfb(Clone)");
			if(!FindCom){//Instantiate if it is not found
				Commercial = Transform.Instantiate(AdPfb, transform.position, transform.rotation).transform;
			}else{ //If it is already instantiated
				Commercial=FindCom.transform;
			}
			DontDestroyOnLoad (Commercial.gameObject);
			
			StartCoroutine(AdStuffDelayed());
		}
		
		CamStartPos = transform.position;
		CamStartRot = transform.eulerAngles;
		
		MakeSurCamSet();
		LastLoadedVersionCheck();
		
		ShownMap = PlayerPrefs.GetInt("LastPlayedMap");
		CurrentGameMode= PlayerPrefs.GetInt("LastPlayedMode");
		
		GraphicsQuality = PlayerPrefs.GetInt("GraphicsQuality");
		if(GraphicsQuality == 0) QualitySettings.SetQualityLevel(2,true);
		if(GraphicsQuality == 1) QualitySettings.SetQualityLevel(4,true);
		
		ColorPanelRect = new Rect(Screen.width*0.05f,Screen.height*0.28f,Screen.height*0.65f,Screen.height*0.65f);
		
		
		Mute = PlayerPrefs.GetInt("Mute");
		if(Mute == 1) GetComponent<AudioSource>().volume=0;
		else GetComponent<AudioSource>().volume=0.9f;

		//Preview the parts of the scooter to use


		ActivePartsBody = PlayerPrefs.GetInt("PartsBody");
		ActivePartsSteer = PlayerPrefs.GetInt("PartsSteer");

		
		Model = AllCustomizations[0].Custom[0].root;
		if((float)Screen.width/(float)Screen.height< 1.5f)
		{
			Model.position = new Vector3(Model.position.x - 0.12f,Model.position.y,Model.position.z);
		}
		LoadCustomization();
		EnableDisable();
		LoadStats();
		ControlWith = PlayerPrefs.GetInt("ControlWith");
		
		IsCamFirstPerson=PlayerPrefs.GetInt("IsCamFirstPerson");
		
		bool showTilt=false;
		if(ControlWith == 1){
			showTilt =true;
		}
		ShownWhileGrounded[6]=showTilt;
		ShownWhileGrounded[7]=showTilt;
		ShownWhileInAir[6]=showTilt;
		ShownWhileInAir[7]=showTilt;
		
		LoadGUI();
		
		ChallengeBoard[0] = (int)PlayerPrefs.GetFloat("Chal0");
		ChallengeBoard[1] = (int)PlayerPrefs.GetFloat("Chal1");
		ChallengeBoard[2] = (int)PlayerPrefs.GetFloat("Chal2");
		ChallengeBoard[3] = (int)PlayerPrefs.GetFloat("Chal3");
		ChallengeBoard[4] = (int)PlayerPrefs.GetFloat("Chal4");
		
		if(AccumulatedPoints == 0){//In case playerprefs are deleted for this app, all the data will be attempted to be gained from data file
			BackupCheckForData();
		}
		ChallengesCompleted=ChallengeBoard[0]+ChallengeBoard[1]+ChallengeBoard[2]+ChallengeBoard[3]+ChallengeBoard[4];
		
		yield return null; //Wait just so function AllowSleep and AllowControl can run in MenuToMap before destroyed.
		
		GameObject del = GameObject.Find("MenuToMapPfb(Clone)");
		if(del){
			Destroy(del);	
		}
		
		SaveData();
		
		IAPStoreTitle = "In App Purchases";
		
		if(PlayerPrefs.GetInt("ShowIAPAd") == 1){
			PlayerPrefs.SetInt("ShowIAPAd",0);
			if(IAPPrices[0] != ""){
				IAPStoreTitle = "Need a boost?";
				ShowIAPStore=true;
			}
			else{ //In case google play cant be loaded right now, make it so that it tries to load again the next time menu is loaded
				int rr = PlayerPrefs.GetInt("RunsFinished");
				rr--;
				if(rr < 0) rr=0;
				PlayerPrefs.SetInt("RunsFinished",rr);
			}
		}
		
		LoadHighScoreText();
		
	}
	
	public virtual void BackupCheckForData(){ //called when no prefs found for data, this will atempt to get all necessary data from file backup
		FileStream file=null;
		try{
			if(File.Exists(Application.persistentDataPath+"/PlayerData.dat") ){//Load function
				BinaryFormatter bf = new BinaryFormatter();
				file = File.Open(Application.persistentDataPath+"/PlayerData.dat",FileMode.Open);
				SaveClass data = bf.Deserialize(file) as SaveClass;
				
				SavedData= data;
				
				if(SavedData.SavedXP >0){//If the saved data contained some useful backup, load it
					AccumulatedPoints = SavedData.SavedXP;
					AdsRemoved = SavedData.NoAds;
					ChallengeBoard[0] = SavedData.SavedChallengeBoard[0];
					ChallengeBoard[1] = SavedData.SavedChallengeBoard[1];
					ChallengeBoard[2] = SavedData.SavedChallengeBoard[2];
					ChallengeBoard[3] = SavedData.SavedChallengeBoard[3];
					ChallengeBoard[4] = SavedData.SavedChallengeBoard[4];
					
					if(SavedData.BoughtMaxLevel) AccumulatedPoints=3900000;
					
					int ads=0;
					if(AdsRemoved) ads = 1;
					PlayerPrefs.SetInt("AdsRemoved",ads);
					PlayerPrefs.SetInt("AccPoints", AccumulatedPoints);
					PlayerPrefs.SetFloat("Chal0",ChallengeBoard[0]);
					PlayerPrefs.SetFloat("Chal1",ChallengeBoard[1]);
					PlayerPrefs.SetFloat("Chal2",ChallengeBoard[2]);
					PlayerPrefs.SetFloat("Chal3",ChallengeBoard[3]);
					PlayerPrefs.SetFloat("Chal4",ChallengeBoard[4]);
					
					LoadStats();
					
				}
				
				file.Close();
			}
			
		}catch (Exception e){
			file.Close();
		} 
	}
	public virtual void LoadDataFromFile(){
		FileStream file=null;
		try{
			if(File.Exists(Application.persistentDataPath+"/PlayerData.dat") ){//Load function
				BinaryFormatter bf = new BinaryFormatter();
				file = File.Open(Application.persistentDataPath+"/PlayerData.dat",FileMode.Open);
				SaveClass data = bf.Deserialize(file) as SaveClass;
				SavedData = data;
				file.Close();
			}
			
		}catch (Exception e){
			file.Close();
		} 
	}
	public virtual void SaveData(){
		FileStream file=null;
		try{
			BinaryFormatter bf = new BinaryFormatter();
			file = File.Create(Application.persistentDataPath+"/PlayerData.dat");
			SavedData.SavedXP = AccumulatedPoints;
			SavedData.NoAds=AdsRemoved;
			SavedData.SavedChallengeBoard[0]=ChallengeBoard[0];
			SavedData.SavedChallengeBoard[1]=ChallengeBoard[1];
			SavedData.SavedChallengeBoard[2]=ChallengeBoard[2];
			SavedData.SavedChallengeBoard[3]=ChallengeBoard[3];
			SavedData.SavedChallengeBoard[4]=ChallengeBoard[4];
			
			if(AccumulatedPoints >= 3900000) SavedData.BoughtMaxLevel =true;
			else SavedData.BoughtMaxLevel =false;
			
			bf.Serialize(file,SavedData);
			file.Close();
			
		}catch (Exception e){
			try{
				file.Close();
			} catch (Exception e2){
				
			}
		} 
	}
	
	public virtual IEnumerator AdStuffDelayed(){
		
		yield return new WaitForSeconds(0.2f);
		
		Commercial.gameObject.SendMessage("RequestSmartBanner");
		
		GameObject.Find("IAP").SendMessage("GetPrices");
		ShowIAP = true;
	}
	
	public virtual void SetIAPPrices(string str){
		
		string[] allpr = str.Split( new[] { ";" }, StringSplitOptions.None);
		
		IAPPrices[0] = allpr[1];
		IAPPrices[1] = allpr[2];
		IAPPrices[2] = allpr[3];
		IAPPrices[3] = allpr[4];
		IAPPrices[4] = allpr[0];
	}
	
	public virtual void IAPFailedBuy(){
		IAPFailed=true;
		StartCoroutine(IAPFailedCor());
	}
	
	public virtual IEnumerator IAPFailedCor(){
		yield return new WaitForSeconds(2);
		IAPFailed=false;
		BuyingIAP=false;
	}
	
	public virtual void BoughtXPSmall(){
		BuyingIAP=false;
		ShowIAPStore=false;
		
		AccumulatedPoints = PlayerPrefs.GetInt("AccPoints");
		int tmpOldXp = 	AccumulatedPoints;
		int maxXp = 3900000;
		
		
		if(AccumulatedPoints+200000 > maxXp){
			AccumulatedPoints=maxXp;
			PlayerPrefs.SetInt("AccPoints",AccumulatedPoints);
		}else{
			AccumulatedPoints+=200000;
			PlayerPrefs.SetInt("AccPoints",AccumulatedPoints);
		}
		
		SaveData();
		
		StartCoroutine(CountUpXP(tmpOldXp));
		
	}
	public virtual void BoughtXPMedium(){
		BuyingIAP=false;
		
		ShowIAPStore=false;
		
		AccumulatedPoints = PlayerPrefs.GetInt("AccPoints");
		int tmpOldXp = 	AccumulatedPoints;
		int maxXp = 3900000;
		
		
		if(AccumulatedPoints+450000 > maxXp){
			AccumulatedPoints=maxXp;
			PlayerPrefs.SetInt("AccPoints",AccumulatedPoints);
		}else{
			AccumulatedPoints+=450000;
			PlayerPrefs.SetInt("AccPoints",AccumulatedPoints);
		}
		
		SaveData();
		
		StartCoroutine(CountUpXP(tmpOldXp));
	}
	public virtual void BoughtXPBig(){
		BuyingIAP=false;
		
		ShowIAPStore=false;
		
		AccumulatedPoints = PlayerPrefs.GetInt("AccPoints");
		int tmpOldXp = 	AccumulatedPoints;
		int maxXp = 3900000;
		
		
		if(AccumulatedPoints+1000000 > maxXp){
			AccumulatedPoints=maxXp;
			PlayerPrefs.SetInt("AccPoints",AccumulatedPoints);
		}else{
			AccumulatedPoints+=1000000;
			PlayerPrefs.SetInt("AccPoints",AccumulatedPoints);
		}
		
		SaveData();

		StartCoroutine(CountUpXP(tmpOldXp));
	}
	public virtual void BoughtXPMax(){
		BuyingIAP=false;
		
		ShowIAPStore=false;
		
		AccumulatedPoints = PlayerPrefs.GetInt("AccPoints");
		int extraMax = 3900000-AccumulatedPoints;
		
		int tmpOldXp = 	AccumulatedPoints;
		
		AccumulatedPoints+=extraMax;
		PlayerPrefs.SetInt("AccPoints",AccumulatedPoints);
		
		SaveData();

		StartCoroutine(CountUpXP(tmpOldXp));
	}
	

	public virtual IEnumerator CountUpXP(int was){
		XPCount=was;
		
		ShowLevelUp=true;
		yield return new WaitForSeconds(0.5f);
		
		int xpisnow = AccumulatedPoints;
		
		int nextlevelupat;
		
		nextlevelupat = (SkillPointsEarned + 1) * 10000 + 4000 * (SkillPointsEarned + 1) * (SkillPointsEarned + 1);
		
		while(XPCount < xpisnow){
			
			int stepMaxXP = (xpisnow - XPCount)/5;
			if(stepMaxXP < 20000) stepMaxXP =20000;
			if(stepMaxXP > 300000) stepMaxXP =300000;
			
			float stepxp = Time.deltaTime * stepMaxXP ;
			
			if(XPCount + stepxp > xpisnow) XPCount = xpisnow;
			else XPCount = (int)(XPCount + stepxp);
			
			if(XPCount >= nextlevelupat){
				SkillPointsEarned++;
				nextlevelupat = (SkillPointsEarned + 1) * 10000 + 4000 * (SkillPointsEarned + 1) * (SkillPointsEarned + 1);
				
				StopCoroutine("LevelUp");
				StartCoroutine("LevelUp");
				
				if(SkillPointsEarned == 30) break;
			}
			
			yield return null;
		}
		XPCount = xpisnow;
		LoadStats();
		
		yield return new WaitForSeconds(2);
		
		ShowLevelUp=false;
	}
	
	public virtual IEnumerator LevelUp(){
		ShowLevelUpTime=2;
		
		while(ShowLevelUpTime > 0){
			ShowLevelUpTime-=Time.deltaTime;
			yield return null;
		}
		ShowLevelUpTime=0;
	}
	
	
	
	public virtual void BoughtNoAds(){
		BuyingIAP=false;
		
		ShowIAPStore=false;
		
		
		PlayerPrefs.SetInt("AdsRemoved",1);
		AdsRemoved=true;
		
		SaveData();
		
		
		if(Commercial){
			Commercial.gameObject.SendMessage("HideBanner");
		}
		if(Commercial){
			//Verry important to free up space in the app fro display of creatives on top of view
			Commercial.gameObject.SendMessage("DestroySmartBanner");	
		}
		if(Commercial){
			Commercial=null;
		}
	}
	
	public virtual bool IsAdsRemoved(){
		
		if(PlayerPrefs.GetInt("AdsRemoved") == 1) return true;
		
		FileStream file=null;
		try{
			if(File.Exists(Application.persistentDataPath+"/PlayerData.dat") ){//Load function
				BinaryFormatter bf = new BinaryFormatter();
				file = File.Open(Application.persistentDataPath+"/PlayerData.dat",FileMode.Open);
				SaveClass data = bf.Deserialize(file) as SaveClass;
				bool noads = data.NoAds;
				file.Close();
				if(noads){
					PlayerPrefs.SetInt("AdsRemoved",1);
					return true;
				}else return false;
			}else return false;
			
		}catch (Exception e){
			file.Close();
			return false;
		} 
	}
	
	public virtual void SaveGUI(){

		string toSave=null;
		
		for(int i = 0;i<PlayGUIPositions.Length;i++){
			if(i != 0) toSave = toSave + "-";
			toSave = toSave +
				PlayGUIPositions[i].x.ToString(CultureInfo.InvariantCulture) + "," +
					PlayGUIPositions[i].y.ToString(CultureInfo.InvariantCulture);
		}
		
		PlayerPrefs.SetString("GUIPositions",toSave);
		PlayerPrefs.SetInt("GUIColor",ActiveGUIColor);
	}
	
	public virtual void LoadGUI(){

		LoadGUISizes();
		
		ActiveGUIColor = PlayerPrefs.GetInt("GUIColor",0);
		string toLoad = PlayerPrefs.GetString("GUIPositions");
		
		if(toLoad == ""){
			LoadDefaultGUI();
			SaveGUI();
			return;
		}
		
		Vector2[] GUIPos = new Vector2[16];
		string[] allPos = toLoad.Split( new[] { "-" }, StringSplitOptions.None);
		
		for(int i = 0;i< allPos.Length;i++){
			string[] onePos = allPos[i].Split( new[] { "," }, StringSplitOptions.None);
			GUIPos[i].x = float.Parse(onePos[0], CultureInfo.InvariantCulture);
			GUIPos[i].y = float.Parse(onePos[1], CultureInfo.InvariantCulture);
		}
		for(int i = 0;i< allPos.Length;i++){
			PlayGUIPositions[i] = GUIPos[i];
		}
	}
	
	public virtual void LoadDefaultGUI(){
		
		float aspect = (float)Screen.width / (float)Screen.height;
		
		ActiveGUIColor = 0;
		PlayGUIStandardPos = new Vector2[]{
			new Vector2(0.02f,1f-0.3f*aspect),//0
			new Vector2(0.75f,0.4f),	
			new Vector2(0.75f,0.2f),	
			new Vector2(0.75f,0.6f),	
			new Vector2(0.85f,0.3f),
			new Vector2(0.85f,0.5f),
			new Vector2(0.65f,0.6f), //Grab front	
			new Vector2(0.85f,0.6f), //Tricks 90 right
			new Vector2(0.91f,0.02f),	//Scoot-Tilt	9(8)
			new Vector2(0.32f,1f -0.14f*aspect),	//Touch & Go Arrow  10-New GUI
			new Vector2(0.0f,0.01f),	//Trick Points 11
			new Vector2(0.4f,0.01f),	//Trick Name 12
			new Vector2(0.35f,0.5f),	//Trick Line 13
			new Vector2(0.35f,0.58f),	//Combo 14
			new Vector2(0.35f,0.65f),	//Ramp Points 15 - Bonuses
			new Vector2(0.02f,0.38f)	//Coping Points
		};
		if(ControlWith == 1){
			PlayGUIStandardPos[1]=new Vector2(0.75f,0.6f);
			PlayGUIStandardPos[2]=new Vector2(0.75f,0.43f);
			PlayGUIStandardPos[3]=new Vector2(0.75f,0.77f);
			PlayGUIStandardPos[4]=new Vector2(0.75f,0.43f);
			PlayGUIStandardPos[5]=new Vector2(0.75f,0.77f);
		}
		PlayGUIPositions = PlayGUIStandardPos;
	}
	
	public virtual void LoadGUISizes(){
		PlayGUISizes = new Vector2[]{
			new Vector2(0.3f,0.3f),//0
			new Vector2(0.1f,0.1f),	
			new Vector2(0.1f,0.1f),	
			new Vector2(0.1f,0.1f),	
			new Vector2(0.1f,0.1f),
			new Vector2(0.1f,0.1f),
			new Vector2(0.1f,0.1f), //Grab front	
			new Vector2(0.1f,0.1f), //Tricks 90 right
			new Vector2(0.07f,0.07f),	//Scoot-Tilt	9(8)
			new Vector2(0.14f,0.14f),	//Touch & Go Arrow  10
			new Vector2(0.3f,0.22f),	//Trick Points 11
			new Vector2(0.2f,0.08f),	//Trick Name 12
			new Vector2(0.25f,0.08f),	//Trick Line 13
			new Vector2(0.25f,0.08f),	//Combo 14
			new Vector2(0.25f,0.08f),	//Ramp Points 15
			new Vector2(0.2f,0.08f)	//Coping Points 16
		};
	}
	
	public virtual void LastLoadedVersionCheck(){
		int check = PlayerPrefs.GetInt("LastLoadedVersion",0);
		
		if(check > 0) {
			if(check < 149){
				LoadGUI();
				PlayGUIPositions[15] = new Vector2(0.02f,0.38f);
				SaveGUI();
				string set = PlayerPrefs.GetString("CustomSetup");
				set+="0";
				PlayerPrefs.SetString("CustomSetup",set);
				
				PlayerPrefs.SetInt("LastLoadedVersion",149);
			}
			
			if(check < 157){
				for(int i = 1;i<= 9; i++){
					int hs =PlayerPrefs.GetInt("HighScoreMap" + i);
					hs = (int)(hs/1.2f);
					PlayerPrefs.SetInt("HighScoreMap" + i ,hs); 
				}
				PlayerPrefs.SetInt("LastLoadedVersion",157);
			}
			
			if(check < 159){
				
				int ara = PlayerPrefs.GetInt("AdsRemoved");
				bool ar = false;
				if(ara==1) ar = true;
				AccumulatedPoints = PlayerPrefs.GetInt("AccPoints");

				ChallengeBoard[0] = (int)PlayerPrefs.GetFloat("Chal0");
				ChallengeBoard[1] = (int)PlayerPrefs.GetFloat("Chal1");
				ChallengeBoard[2] = (int)PlayerPrefs.GetFloat("Chal2");
				ChallengeBoard[3] = (int)PlayerPrefs.GetFloat("Chal3");
				ChallengeBoard[4] = (int)PlayerPrefs.GetFloat("Chal4");
				
				SavedData.NoAds=ar;
				SavedData.BoughtMaxLevel=false;
				SavedData.SavedXP = AccumulatedPoints;
				SavedData.SavedChallengeBoard[0] = ChallengeBoard[0];
				SavedData.SavedChallengeBoard[1] = ChallengeBoard[1];
				SavedData.SavedChallengeBoard[2] = ChallengeBoard[2];
				SavedData.SavedChallengeBoard[3] = ChallengeBoard[3];
				SavedData.SavedChallengeBoard[4] = ChallengeBoard[4];
				
				SaveData();
				
				PlayerPrefs.SetInt("LastLoadedVersion",159);
			}
			if(check < 161){
				ControlWith = PlayerPrefs.GetInt("ControlWith");
				LoadGUI();
				float asp = (float)Screen.width / (float)Screen.height;
				bool changed=false;
				if(PlayGUIPositions[0].y + (PlayGUISizes[0].x*asp) > 1){
					PlayGUIPositions[0].y = 1-(PlayGUISizes[0].x*asp);
					changed=true;
				}
				if(PlayGUIPositions[9].y + (PlayGUISizes[9].x*asp) > 1){
					PlayGUIPositions[9].y = 1-(PlayGUISizes[9].x*asp);
					changed=true;
				}
				if(changed){
					SaveGUI();
					LoadGUI();
				}
				PlayerPrefs.SetInt("LastLoadedVersion",161);
			}
			
		}else{ //new install, new data, wont count, but this will remember if someone downlods the newest app right as it comes out
			
			if(PlayerPrefs.GetInt("AccPoints") > 50000){
				ShowNewGame=1;
				if(Commercial){
					Commercial.gameObject.SendMessage("HideBanner");
				}
				PlayerPrefs.SetInt("LastLoadedVersion",153);
			}
			
			if(check < 161){
				ControlWith = PlayerPrefs.GetInt("ControlWith");
				LoadGUI();
				float asp = (float)Screen.width / (float)Screen.height;
				bool changed=false;
				if(PlayGUIPositions[0].y + (PlayGUISizes[0].x*asp) > 1){
					PlayGUIPositions[0].y = 1-(PlayGUISizes[0].x*asp);
					changed=true;
				}
				if(PlayGUIPositions[9].y + (PlayGUISizes[9].x*asp) > 1){
					PlayGUIPositions[9].y = 1-(PlayGUISizes[9].x*asp);
					changed=true;
				}
				if(changed){
					SaveGUI();
					LoadGUI();
				}
				
				PlayerPrefs.SetInt("LastLoadedVersion",161);
			}
		}
	}
	
	public virtual void LoadStats(){
		AccumulatedPoints = PlayerPrefs.GetInt("AccPoints");
		
		if(AccumulatedPoints == 0) CheckForHighScores ();
		
		int AccMax = 3900000;
		if(AccumulatedPoints > AccMax){
			AccumulatedPoints =AccMax;
			PlayerPrefs.SetInt("AccPoints",AccumulatedPoints);
		}
		
		SkillPointsEarned=0;
		int i = 0;
		if(AccumulatedPoints>0){ 
			for(i=0 ; i<30; i++){
				int levelup = (i + 1) * 10000 + 4000 * (i + 1) * (i + 1);
				if(AccumulatedPoints < levelup){
					break;
				}
				SkillPointsEarned=i+1;
			}
		}
		StartAcum=i*10000 + 4000 * i*i;
		EndAcum=(i + 1) * 10000 + 4000 * (i + 1) * (i + 1);
		
		FreeSkillPoints = SkillPointsEarned;
		
		for(i=0 ;i<Skills.Length;i++){
			Skills[i] = PlayerPrefs.GetInt("Skills" + i);
			FreeSkillPoints = FreeSkillPoints - Skills[i];
		}
	}
	
	public virtual void SaveStats(){ //Save all the new descrepencies in gainded skill points
		for(int i=0 ;i<Skills.Length;i++){
			PlayerPrefs.SetInt("Skills" + i,Skills[i]);
		}
	}
	
	public virtual void CheckForHighScores(){//Just in case there are no global high score from before when it was not saved, this will add all individual high scores together
		int AllScores=0;
		for(int i=0;i< MapTextures.Length;i++){
			int hs = PlayerPrefs.GetInt("HighScoreMap" + (i+1));
			if(hs>0) AllScores +=hs;
		}
		if(AllScores >0 ){
			AccumulatedPoints = AllScores;
			PlayerPrefs.SetInt("AccPoints",AccumulatedPoints);
		}
	}
	
	public virtual void QuitGame(){
		ShowQuit = !ShowQuit;
		if(ShowQuit){//opening quit menu so hide commercial
			
			if(Commercial){
				Commercial.gameObject.SendMessage("HideBanner");
			}
		
			DontShowOtherGames=PlayerPrefs.GetInt("DontShowOtherGames");
			DontShowRateMe=PlayerPrefs.GetInt("DontShowRateMe");
			
			DontShowSnow=PlayerPrefs.GetInt("DontShowSnow");
			
			WhatToShowOnQuit = 0;
			if(PlayerPrefs.GetInt("AccPoints") > 50000){ //If the user has actually played before, allow for ohter games
				
				WhatToShowOnQuit = UnityEngine.Random.Range(0,3);
			}else{
				WhatToShowOnQuit = UnityEngine.Random.Range(0,2);
			}
			
			if(WhatToShowOnQuit == 0 && DontShowOtherGames == 1){
				if(DontShowSnow ==1){
					PlayerPrefs.SetInt("LastPlayedMap",0);
					PlayerPrefs.SetInt("LastPlayedMode",0);
					Application.Quit();
				}
				else WhatToShowOnQuit=1;
			}
			WhatToShowOnQuit = 3;
			
			if(WhatToShowOnQuit == 2 && DontShowRateMe == 1){
				if(DontShowSnow ==1){
					PlayerPrefs.SetInt("LastPlayedMap",0);
					PlayerPrefs.SetInt("LastPlayedMode",0);
					Application.Quit();
				}else WhatToShowOnQuit=1;
			}
			
			if(WhatToShowOnQuit == 1 && DontShowSnow ==1){
				
				PlayerPrefs.SetInt("LastPlayedMap",0);
				PlayerPrefs.SetInt("LastPlayedMode",0);
				Application.Quit();
			}
		}else{
			if(Commercial){
				Commercial.gameObject.SendMessage("UnHideBanner");
			}
		}
		
		
	}
	
	public virtual void Update(){
		if(ShowNewControls >0) return;
		
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			if(AdForNewActive){
				AdForNewActive=false;
				if(Commercial){
					Commercial.gameObject.SendMessage("UnHideBanner");
				}
				return;
			}
			
			if(Showing == 0){
				if(ShowGameModeExpl)ShowGameModeExpl=false;
				else QuitGame();	
			}
			if(Showing == 1){
				LoadCustomization();
				EnableDisable();
				Showing = 6;
				return;
			}
			if(Showing == 2) {Showing=9;return;}
			
			if(Showing>=21 && Showing<=28) {	SaveCustomization();Showing =2;}
			
			if(Showing == 6) {
				if(ShowTrickList){
					
					if(Commercial){
						Commercial.gameObject.SendMessage("UnHideBanner");
					}
					
					ShowTrickList=false;
					ShowGrindList=false;
					return;
				}else Showing=0;
			}
			if(Showing == 66){ Showing=6;}
			if(Showing == 7) {LoadStats();Showing=6;}
			if(Showing ==8) {Showing = 6;return;}
			if(Showing == 9) Showing =6;
			if(Showing == 10) {
				PlayerPrefs.SetInt("PartsSteer",ActivePartsSteer);
				PlayerPrefs.SetInt("PartsBody",ActivePartsBody);
				Showing = 9;
			}
			if(Showing ==105){
				if(!ShowGUIOptions){
					ShowGUIOptions =true;
					return;
				}
				
				SaveGUI();
				Showing =4;
				
				if(Commercial){
					Commercial.gameObject.SendMessage("UnHideBanner");
				}
				return;
			} 
			if(Showing >= 30 && Showing < 40) {Showing=1;}
			if(Showing == 4) Showing=6;
			if(Showing == 45) Showing=4;
			if(Showing == 5) {
				
				if(Commercial){
					Commercial.gameObject.SendMessage("UnHideBanner");
				}
				StopCamOptions(false);
				
				//Camera view menu appaers when going back from cam options
				Showing=45;
			}
		}
		if(Input.GetMouseButtonDown(0)){
		if(Showing == 105 && !ShowGUIOptions){
				Vector3 gmClick = Input.mousePosition;
				gmClick.y = Screen.height - gmClick.y;
				
				for(int i = 0;i<PlayGUIPositions.Length;i++){
					if(new Rect(Screen.width * PlayGUIPositions[i].x,Screen.height * PlayGUIPositions[i].y,
						Screen.width * PlayGUISizes[i].x, Screen.width * PlayGUISizes[i].y)
						.Contains(gmClick)){
						
						bool[] AvailabletoShow = ShownWhileGrounded;
						if(!GUIGrounded) AvailabletoShow = ShownWhileInAir;
						
						if(AvailabletoShow[i]){
							DragTexture=i+1;
							LastMousePos=Input.mousePosition;
							break;
						}
					}
				}
			}
			if(Showing == 0 && !ShowGameModeExpl && !ShowQuit){
				
				if(new Rect(Screen.width * 0.18f ,Screen.height * 0.11f, Screen.width * 0.23f ,Screen.height * 0.13f)
					.Contains(Input.mousePosition)){
					
					ShowGameModeExpl = true;
					
				}
			}
			
			if(ShowQuit){
				
				if(WhatToShowOnQuit == 0){
					if(new Rect(Screen.width*0.05f ,Screen.height*0.21f ,Screen.width*0.3f ,Screen.height*0.65f)
						.Contains(Input.mousePosition)){
						
						Application.OpenURL("market://details?id=unity.melritia.skateboard");
					}
					if(new Rect(Screen.width*0.35f ,Screen.height*0.21f ,Screen.width*0.3f ,Screen.height*0.65f)
						.Contains(Input.mousePosition)){
						
						Application.OpenURL("market://details?id=unity.melritia.inline");
					}
					if(new Rect(Screen.width*0.65f ,Screen.height*0.21f ,Screen.width*0.3f ,Screen.height*0.65f)
						.Contains(Input.mousePosition)){
						
						Application.OpenURL("market://details?id=unity.melritia.bmx");
					}
				}
				if(WhatToShowOnQuit == 1){
					if(new Rect(Screen.width*0.05f ,Screen.height*0.21f ,Screen.width*0.3f ,Screen.height*0.65f)
						.Contains(Input.mousePosition)){
						
						Application.OpenURL("market://details?id=unity.melritia.mountain.snowboard");
					}
					if(new Rect(Screen.width*0.35f ,Screen.height*0.21f ,Screen.width*0.3f ,Screen.height*0.65f)
						.Contains(Input.mousePosition)){
						
						Application.OpenURL("market://details?id=unity.melritia.mountain.scooter");
					}
					if(new Rect(Screen.width*0.65f ,Screen.height*0.21f ,Screen.width*0.3f ,Screen.height*0.65f)
						.Contains(Input.mousePosition)){
						
						Application.OpenURL("market://details?id=unity.melritia.mountain.ski");
					}
				}
				if(WhatToShowOnQuit == 2){
					if(new Rect(Screen.width*0.05f ,Screen.height*0.21f ,Screen.width*0.9f ,Screen.height*0.65f)
						.Contains(Input.mousePosition)){
						
						Application.OpenURL("market://details?id=unity.melritia.scooter");
					}
				}
			}
		}
		if(Input.GetMouseButton(0)){
			
			if(Showing == 105 && !ShowGUIOptions && DragTexture > 0){
				
				Vector2 mdv = GetDeltaPercent();
				float setTo = PlayGUIPositions[DragTexture-1].x + mdv.x;
				
				if(setTo < 0) setTo=0;
				
				if(setTo + PlayGUISizes[DragTexture-1].x > 1){
					setTo = 1 - PlayGUISizes[DragTexture-1].x;
				}
				PlayGUIPositions[DragTexture-1].x = setTo;
				
				setTo = PlayGUIPositions[DragTexture-1].y - mdv.y;
				
				if(setTo < 0) setTo=0;
				
				float aspect = (float)Screen.width / (float)Screen.height;
				
				if(setTo + PlayGUISizes[DragTexture-1].y * aspect > 1){
					setTo = 1 - PlayGUISizes[DragTexture-1].y * aspect;
				}
				PlayGUIPositions[DragTexture-1].y = setTo;
				
			}
			
			if(Showing<=3 || Showing ==10 || (Showing>=21 && Showing <=28) || (Showing>=30 && Showing <=36)){
				
				if(new Rect(Screen.width * 0.5f ,Screen.height * 0.1f ,Screen.width * 0.5f ,Screen.height * 0.75f )
					.Contains(Input.mousePosition)){
					
					if(LastMousePos == new Vector2(0,0)) LastMousePos = Input.mousePosition;
					
					Vector2 delta = (Vector2)Input.mousePosition - LastMousePos;
					LastMousePos = Input.mousePosition;
					
					
					Model.Rotate(Vector3.up * Time.deltaTime * delta.x * -30);
				}else{
					LastMousePos = new Vector2(0,0);
				}
			}
			if(Showing==5){
				if(new Rect(Screen.width * 0.5f ,Screen.height * 0.2f ,Screen.width * 0.5f ,Screen.height * 0.7f )
					.Contains(Input.mousePosition)){
					
					if(LastMousePos == new Vector2(0,0)) LastMousePos = Input.mousePosition;
					
					Vector2 delta = (Vector2)Input.mousePosition - LastMousePos;
					LastMousePos = Input.mousePosition;
					
					
					Model.Rotate(Vector3.up * Time.deltaTime * delta.x * -30);
				}else{
					LastMousePos = new Vector2(0,0);
				}
			}
		}
		if(Input.GetMouseButtonUp(0)){
			DragTexture=0;
			LastMousePos = new Vector2(0,0);
		}
	}
	
	
	public virtual Vector2 GetDeltaPercent(){//Just converts the regular mouse slide into a percentage of the screen
		
		Vector2 percent = new Vector2();
		
		Vector2 delta = GetDelta();
		percent.x = delta.x / Screen.width;
		percent.y = delta.y / Screen.height;
		
		return percent;
	}
	
	public virtual Vector2 GetDelta(){//Just converts the mos to delta coordinates
				
		if(LastMousePos == new Vector2(0,0)) LastMousePos = Input.mousePosition;
			
		Vector2 delta = (Vector2)Input.mousePosition - LastMousePos;
		LastMousePos = Input.mousePosition;
		
		return delta;
	}
	
	public virtual void EnableSaved(){ //simply Enables the fitting prefab for the character from the last time it played.
		for(int i = 0;i<AllCustomizations.Length;i++){
			AllCustomizations[i].Custom[Selected[i]].gameObject.SetActive(true);
		}
	}
	

	public virtual void EnableDisable(){ //Enables the fitting prefab for the character from the last time it played.
		for(int i = 0;i<AllCustomizations.Length;i++){
			for(int u = 0;u<AllCustomizations[i].Custom.Length;u++){
				if(u == Selected[i]) AllCustomizations[i].Custom[u].gameObject.SetActive(true);
				else AllCustomizations[i].Custom[u].gameObject.SetActive(false);
			}
		}
		//Also activate the saved parts for the scooter
		int active = PlayerPrefs.GetInt("PartsSteer");
		for(int t = 0;t<PartsSteer.Length;t++){
			if(t == active ) PartsSteer[t].SetActive(true);
			else PartsSteer[t].SetActive(false);
		}
		
		active = PlayerPrefs.GetInt("PartsBody");
		
		for(int t = 0;t<PartsBody.Length;t++){
			if(t == active ) PartsBody[t].SetActive(true);
			else PartsBody[t].SetActive(false);
		}
	}
	
	public virtual void LoadCustomization(){ //Gets the saved selection by loading and setting Selected to it, it will use default if none can be loaded
		
		string loadSetup = PlayerPrefs.GetString("CustomSetup");
		
		for(int i = 0;i<AllCustomizations.Length;i++){
			if(loadSetup == ""){
				Selected[i] = 0;
			}else{
				try{ 
					Selected[i] = Int32.Parse(loadSetup.Substring(i,1));
				}catch (Exception e){
					Selected[i]=0;
				} 
			}
			
			if(Selected[i]>= AllCustomizations[i].Custom.Length){
				Selected[i] = 0;
			}
		}
		
		CustomMats[1].SetTexture("_BumpMap",ShirtsNormal[Selected[1]]);
		CustomMats[2].SetTexture("_BumpMap",PantsNormal[Selected[2]]);
		
		string loadcol = PlayerPrefs.GetString("ScootCol");
		Color cl = Color.white;
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			BoardMat.color = cl;
		}
		loadcol = PlayerPrefs.GetString("WheelCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			WheelMat.color = cl;
		}
		loadcol = PlayerPrefs.GetString("GripCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			GripMat.color = cl;
		}
		loadcol = PlayerPrefs.GetString("PegsCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			PegsMat.color = cl;
		}
		loadcol = PlayerPrefs.GetString("SteerCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			SteerMat.color = cl;
		}else SteerMat.color = BoardMat.color; //if there is no saved color for steer, just use the board color.
		loadcol = PlayerPrefs.GetString("HandleCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			HandleMat.color = cl;
		}
		loadcol = PlayerPrefs.GetString("HatCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			CustomMats[0].color = cl;
		}
		loadcol = PlayerPrefs.GetString("ShirtCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			CustomMats[1].color = cl;
		}
		loadcol = PlayerPrefs.GetString("ShirtCol2");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			CustomMats[4].color = cl;
		}
		loadcol = PlayerPrefs.GetString("PantsCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			CustomMats[2].color = cl;
		}
		loadcol = PlayerPrefs.GetString("ShoeCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			CustomMats[3].color = cl;
		}
		loadcol = PlayerPrefs.GetString("ShoeCol2");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			CustomMats[5].color = cl;
		}
		loadcol = PlayerPrefs.GetString("SkinCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			SkinMats[0].color = cl;
			SkinMats[1].color = cl;
		}
		loadcol = PlayerPrefs.GetString("AccCol");
		if(loadcol != ""){
			cl = StringToColor(loadcol);
			AccMaterial[0].color = cl;
			AccMaterial[1].color = cl;
			AccMaterial[2].color = cl;
		}
		CurDesign = PlayerPrefs.GetInt("Design");
		DesignMat.mainTexture=DesignTextures[CurDesign];
	}
	
	public virtual void SaveCustomization(){ //Saves the current Selected integers
		string saveSetup = "";
		for(int i = 0;i<AllCustomizations.Length;i++){
			saveSetup =	saveSetup + Selected[i].ToString();
		}
		PlayerPrefs.SetString("CustomSetup",saveSetup);
		
		PlayerPrefs.SetInt("Design",CurDesign);
		
		string savecol = CustomMats[0].color.ToString();
		PlayerPrefs.SetString("HatCol",savecol);
		savecol = CustomMats[1].color.ToString();
		PlayerPrefs.SetString("ShirtCol",savecol);
		savecol = CustomMats[2].color.ToString();
		PlayerPrefs.SetString("PantsCol",savecol);
		savecol = CustomMats[3].color.ToString();
		PlayerPrefs.SetString("ShoeCol",savecol);
		
		savecol = CustomMats[4].color.ToString();
		PlayerPrefs.SetString("ShirtCol2",savecol);
		savecol = CustomMats[5].color.ToString();
		PlayerPrefs.SetString("ShoeCol2",savecol);
		
		savecol = BoardMat.color.ToString();
		PlayerPrefs.SetString("ScootCol",savecol);		
		savecol = WheelMat.color.ToString();
		PlayerPrefs.SetString("WheelCol",savecol);	
		savecol = GripMat.color.ToString();
		PlayerPrefs.SetString("GripCol",savecol);
		savecol = PegsMat.color.ToString();
		PlayerPrefs.SetString("PegsCol",savecol);
		savecol = SteerMat.color.ToString();
		PlayerPrefs.SetString("SteerCol",savecol);
		savecol = HandleMat.color.ToString();
		PlayerPrefs.SetString("HandleCol",savecol);
		
		savecol = SkinMats[0].color.ToString();
		PlayerPrefs.SetString("SkinCol",savecol);
		
		savecol= AccMaterial[0].color.ToString();
		PlayerPrefs.SetString("AccCol",savecol);
	}
	
	public virtual void ChangeToCustom(){//Changes to the script that lets you create costom maps
		CreateCostumMapScript customMap = (CreateCostumMapScript)GetComponent(typeof(CreateCostumMapScript));
		customMap.enabled = true;
		
		MenuScript menu = (MenuScript)GetComponent(typeof(MenuScript));
		menu.enabled = false;
	}
	
	public virtual void MakeSurCamSet(){
		CamDistance = PlayerPrefs.GetFloat("CamDistance");
		if(CamDistance < 0.1f) SetCamDefault();
	}
	
	public virtual void SetCamDefault(){
		CamDistance=2.9f;
		CamHeight=0.96f;
		CamDamping=3;
		CamTargetX=0;
		
		PlayerPrefs.SetFloat("CamDistance",CamDistance);
		PlayerPrefs.SetFloat("CamHeight",CamHeight);
		PlayerPrefs.SetFloat("CamDamping",CamDamping);
		PlayerPrefs.SetFloat("CamTargetX",CamTargetX);
	}
	
	
	public virtual void StartCamOptions(){
		Model.eulerAngles=Vector3.zero;
		
		CamTargetX = PlayerPrefs.GetFloat("CamTargetX");
		CamDistance = PlayerPrefs.GetFloat("CamDistance");
		CamHeight = PlayerPrefs.GetFloat("CamHeight");
		CamDamping =PlayerPrefs.GetFloat("CamDamping");
		
		followobj = Model.Find("CamPos");
		
		SmoothFollow CamSpecs = (SmoothFollow)transform.GetComponent(typeof(SmoothFollow));
		CamSpecs.enabled=true;
		
		CamSpecs.target=followobj;
		CamSpecs.distance = CamDistance;
		CamSpecs.height = CamHeight;
		CamSpecs.heightDamping = CamDamping;
		CamSpecs.rotationDamping = CamDamping;
		
	}
	
	public virtual void StopCamOptions(bool save){
		
		CircleTrans.gameObject.SetActive(false);
		
		if(save){
			PlayerPrefs.SetFloat("CamTargetX",CamTargetX);
			PlayerPrefs.SetFloat("CamDistance",CamDistance);
			PlayerPrefs.SetFloat("CamHeight",CamHeight);
			PlayerPrefs.SetFloat("CamDamping",CamDamping);
		}
		
		SmoothFollow CamSpecs = (SmoothFollow)transform.GetComponent(typeof(SmoothFollow));
		CamSpecs.enabled=false;
		
		transform.position = CamStartPos;
		transform.eulerAngles = CamStartRot;
		
		Model.eulerAngles = new Vector3(0,180,0);
	}
	
	public virtual void LoadHighScoreText(){
		if(CurrentGameMode == 0){
			HighScoreText = "Highscore: " + PlayerPrefs.GetInt("HighScoreMap" + (ShownMap+1)).ToString("n0");
		}
		if(CurrentGameMode == 1){ //sCoOt
			HighScoreText = "S-C-O-O-T " + PlayerPrefs.GetInt("SkateScoreMap" + (ShownMap+1)) + "/20";
		}
		if(CurrentGameMode == 2){ //Freeride
			HighScoreText = "";
		}

		if(SkillPointsEarned < MapUnlockedAtLevel[ShownMap]){
			HighScoreText = "Unlocked at level " + (MapUnlockedAtLevel[ShownMap]+1);
		}
	}
	
	public virtual void ShowNewGameAd(int kind){
		
		if(kind == 1 ) GUI.Box(new Rect(Screen.width*0.1f, Screen.height*0.1f, Screen.width*0.8f, Screen.height* 0.85f ),"");
		if(kind == 2 ) GUI.Box(new Rect(0, 0, Screen.width, Screen.height ),"");
		
		
		int tmFont = (int)(Screen.width* 0.04f);
		int tmFont2 = (int)(Screen.width* 0.022f);
		GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.04f, Screen.width*0.4f, Screen.height* 0.2f ),"<color=yellow>Scooter FE3D <size="+tmFont+">2</size></color>");
		GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.12f, Screen.width*0.4f, Screen.height* 0.2f ),"<size="+tmFont2+">New game out now!</size>");
		
		
		GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.022f);
		GUI.Label(new Rect(Screen.width*0.11f, Screen.height*0.21f, Screen.width*0.38f, Screen.height* 0.2f ),"Scooter FE3D 2 is now available for free on the Play Store! Try it out! " );
		
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(Screen.width*0.13f, Screen.height*0.4f, Screen.width*0.38f, Screen.height* 0.4f ),
			"The new game includes: \r\n" +
				"- Massive graphics upgrade! \r\n" + 
				"- Massive physics upgrade! \r\n" + 
				"- More customization options for charactes and bikes! \r\n" + 
				"- 3 brand new maps! \r\n" + 
				"- And so much more!");
		
		int pagenr=0;
		
		if(GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.2f, Screen.height*0.6f, Screen.height* 0.6f ),NewGamePic[pagenr],GUIStyle.none)){
			ShowNewGame=0;
			#if UNITY_ANDROID
			
			Application.OpenURL(NewGameLinkAndroid);
			#endif
			#if UNITY_IPHONE
			Application.OpenURL(NewGameLinkIphone);
			#endif
		}
		
		if(kind == 1){
			if(GUI.Button(new Rect(Screen.width*0.29f, Screen.height*0.83f, Screen.width*0.2f, Screen.height* 0.1f),"Try it")){
				ShowNewGame=0;
				
				if(Commercial){
					Commercial.gameObject.SendMessage("UnHideBanner");
				}

				#if UNITY_ANDROID
				
				Application.OpenURL(NewGameLinkAndroid);
				#endif
				#if UNITY_IPHONE
				Application.OpenURL(NewGameLinkIphone);
				#endif
			}
			
			if(GUI.Button(new Rect(Screen.width*0.51f, Screen.height*0.83f, Screen.width*0.2f, Screen.height* 0.1f),"Not Now")){
				ShowNewGame=0;
				
				if(Commercial){
					Commercial.gameObject.SendMessage("UnHideBanner");
				}
				
			}
			if(GUI.Button(new Rect(Screen.width*0.84f, Screen.height*0.1f, Screen.width*0.06f, Screen.width*0.06f),"X")){
				ShowNewGame=0;
				
				if(Commercial){
					Commercial.gameObject.SendMessage("UnHideBanner");
				}
			}
		}
		
		if(kind == 2){
			
			if(GUI.Button(new Rect(0, Screen.height*0.9f, Screen.width*0.5f, Screen.height* 0.1f),"Cancel")){
				GetComponent<AudioSource>().Play();
				ShowQuit = false;
				
				if(Commercial){
					Commercial.gameObject.SendMessage("UnHideBanner");
				}
				
			}
			if(GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.9f, Screen.width*0.5f, Screen.height* 0.1f),"Exit Game")){
				PlayerPrefs.SetInt("LastPlayedMap",0);
				PlayerPrefs.SetInt("LastPlayedMode",0);
				Application.Quit();
			}
			
		}
		GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
	}
	
	public virtual void GUIAdForNew(){
		
		float setratio =0.5625f; // Starting point, making it a 16:9 screen
		float setwratio = 16f/9f;
		
		int pst = 0;
		int setwidth = Screen.width;
		int pso = 0;
		float setheight = Screen.width * setratio;
		
		
		if(setheight > Screen.height){ //if the padding is so big, that it flows outside sides, use height instead and adjust		
			setwidth = (int)(Screen.height*setwratio); 
			
			pst = (int)((Screen.width - setwidth)/2f);
			setheight = Screen.height;
			
		}else if(setheight < Screen.height){ //if the padding is so big, that it flows outside x-axies, use height instead and adjust		
		
			pso = (int)((Screen.height - setheight)/2f);
			
		}
		
		Texture2D pic = NewGameFullPageAd;
		if(ActiveNewAd == 1) pic = NewGameFullPageAd2;
		
		GUI.DrawTexture( new Rect(pst,pso,setwidth,setheight),pic);
		
		if(GUI.Button(new Rect(pst + Screen.height*0.02f,pso + Screen.height*0.02f, Screen.width* 0.08f ,Screen.width* 0.08f),BlackCloseButton,GUIStyle.none)){
			
			AdForNewActive=false;
			if(Commercial){
				Commercial.gameObject.SendMessage("UnHideBanner");
			}
			return;
			
		}
		if(GUI.Button(new Rect(pst,pso,setwidth,setheight),"",GUIStyle.none)){
			
			AdForNewActive = false;
			
			if(Commercial){
				Commercial.gameObject.SendMessage("UnHideBanner");
			}
			
			if(ActiveNewAd == 0){
#if UNITY_ANDROID
				Application.OpenURL(NewGameLinkAndroid);
#endif
#if UNITY_IPHONE
				Application.OpenURL(NewGameLinkIphone);
#endif
			}else{
#if UNITY_ANDROID
				
				Application.OpenURL(NewGame2LinkAndroid);
#endif
#if UNITY_IPHONE
				Application.OpenURL(NewGame2LinkIphone);
#endif
			}
			

			
		}
		
	}
	
	public virtual void OnGUI(){
		
		
		
		GUI.skin = CustomSkin;
		GUI.skin.button.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
		GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
		GUI.skin.box.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
		
		GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.02f);
		
		if(Showing == 0){
			GUI.Label(new Rect(Screen.width*0f,
				Screen.height* 0.77f,
				Screen.width*0.15f,
				Screen.height* 0.1f)
				,"Ver: " + VerCode);	
		}
		GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
		
		if(ShowLevelUp){
			ShowXPScreen();
			return;
		}
		
		GUI.skin.horizontalSlider.fixedHeight = Screen.height *0.05f;
		GUI.skin.horizontalSliderThumb.fixedHeight = Screen.height *0.05f;
		
		if(ShowQuit) GUI.enabled = false;
		
		GUIStyle label = GUI.skin.GetStyle("Label");
		label.alignment = TextAnchor.UpperCenter;
		
		if(ShowNewGame == 1){
			ShowNewGameAd(1);
			return;
		}
		
		if(AdForNewActive){
			
			GUIAdForNew();
			return;
		}
		
		if(Showing == 0){
			
			if(!ShowIAP || IAPPrices[0] == "" || ShowIAPStore) GUI.enabled=false;
			
			if(GUI.Button(new Rect(Screen.width*0.88f, Screen.height*0.08f, Screen.width*0.08f, Screen.width*0.08f ),IAPStoreIcon,GUIStyle.none))
			{
				ShowIAPStore=true;
			}
			
			GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.026f);
			Color tmpcol = GUI.color;
			GUI.color = Color.black;
			GUI.Label(new Rect(Screen.width*0.84f + 3, Screen.height*0.07f + Screen.width*0.07f + 3, Screen.width*0.16f, Screen.height* 0.1f),"Shop");
			GUI.color = Color.yellow;
			GUI.Label(new Rect(Screen.width*0.84f, Screen.height*0.07f + Screen.width*0.07f, Screen.width*0.16f, Screen.height* 0.1f),"Shop");
			GUI.color = tmpcol;
			
			GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
		}
		if(!ShowQuit) GUI.enabled=true;
		
		if(!AdsRemoved){
			
			if(ShowIAPStore) GUI.enabled=false;
			
			if(Showing == 0){
				
				float GameBoxHeight = Screen.height*0.68f + Screen.width*0.06f - Screen.height*0.31f;
				
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.012f);
				
				int tmpbig = (int)(Screen.width* 0.018f);
				
				GUI.Box(new Rect(Screen.width*0.86f, Screen.height*0.31f, Screen.width*0.12f, GameBoxHeight ),"");
				GUI.Label(new Rect(Screen.width*0.87f, Screen.height*0.31f, Screen.width*0.1f, Screen.height* 0.1f ),"<color=yellow><size="+tmpbig+">More \r\nGames</size></color>");
				
				if(GUI.Button(new Rect(Screen.width*0.88f, Screen.height*0.60f, Screen.width*0.08f,
					Screen.width*0.08f),NewIconRound,GUIStyle.none)){//to skater game button
					ActiveNewAd = 0;
					AdForNewActive=true;
					if(Commercial){
						Commercial.gameObject.SendMessage("HideBanner");
					}
				}
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.022f);

				int tmpFont = (int)(Screen.width* 0.04f);
				
				string showTxt;
				showTxt = "<color=#000000FF>FE3D <size="+tmpFont+">2</size></color>";
				GUI.Label(new Rect(Screen.width*0.84f + 3, Screen.height*0.58f + Screen.width*0.06f + 3, Screen.width*0.16f, Screen.height* 0.1f),showTxt);
				showTxt = "<color=#F4ED07FF>FE3D <size="+tmpFont+">2</size></color>";
				GUI.Label(new Rect(Screen.width*0.84f, Screen.height*0.58f + Screen.width*0.06f, Screen.width*0.16f, Screen.height* 0.1f),showTxt);
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
				
				
				if(GUI.Button(new Rect(Screen.width*0.88f, Screen.height*0.40f, Screen.width*0.08f,
					Screen.width*0.08f),NewIconRound2,GUIStyle.none)){//to skater game button
					ActiveNewAd = 1;
					AdForNewActive=true;
					if(Commercial){
						Commercial.gameObject.SendMessage("HideBanner");
					}
				}
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.022f);

				tmpFont = (int)(Screen.width* 0.04f);
				
				showTxt = "<color=#000000FF>SL:Scooter</color>";
				GUI.Label(new Rect(Screen.width*0.84f + 3, Screen.height*0.41f + Screen.width*0.06f + 3, Screen.width*0.16f, Screen.height* 0.1f),showTxt);
				showTxt = "<color=#359FF8FF>SL:Scooter</color>";
				GUI.Label(new Rect(Screen.width*0.84f, Screen.height*0.41f + Screen.width*0.06f, Screen.width*0.16f, Screen.height* 0.1f),showTxt);
				
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
				
				
			}
			if(!ShowQuit) GUI.enabled=true;
		}
		
		if(ShowNewControls >0){ //To spice things up a little every now and then,
			GUI.Box(new Rect(Screen.width*0.3f,Screen.height*0.15f,Screen.width*0.4f,Screen.height*0.8f),"");
			if(ShowNewControls == 1){//This is a first explanation explanation of the new GUI
				GUI.Label(new Rect(Screen.width*0.32f,Screen.height*0.2f,Screen.width*0.36f,Screen.height*0.5f), 
					"First Person Camera\r\n\r\nAs something new in this version (1.45), you can now play using first person view, " +
						"instead of third person view. Would you like to try it now?");
				if(GUI.Button(new Rect(Screen.width*0.7f - Screen.height*0.1f,Screen.height*0.15f,Screen.height*0.1f,Screen.height *0.1f),"X")){
					ShowNewControls =2;
				}
				if(GUI.Button(new Rect(Screen.width*0.31f,Screen.height*0.825f,Screen.width*0.19f,Screen.height*0.1f),"Yes")){
					ShowNewControls =2;
					IsCamFirstPerson = 1;
					PlayerPrefs.SetInt("IsCamFirstPerson",1);
				}
				if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.825f,Screen.width*0.19f,Screen.height*0.1f),"No")){
					ShowNewControls =2;
				}
			}
			
			if(ShowNewControls == 2){//This is a second explanation to explain how to use it
				GUI.Label(new Rect(Screen.width*0.32f,Screen.height*0.25f,Screen.width*0.36f,Screen.height*0.5f), 
					"If you change your mind, you can always change between first and third person view by going to " + 
						"More => Options => Camera Options and selecting the view you would like.");
				if(GUI.Button(new Rect(Screen.width*0.7f - Screen.height*0.1f,Screen.height*0.15f,Screen.height*0.1f,Screen.height *0.1f),"X")){
					ShowNewControls = 0;
					PlayerPrefs.SetInt("LastLoadedVersion",145); //If someone got s new explanation before on tilt controlls, its too late for them
				}
				if(GUI.Button(new Rect(Screen.width*0.40f,Screen.height*0.825f,Screen.width*0.2f,Screen.height*0.1f),"Okay")){
					ShowNewControls =0;
					PlayerPrefs.SetInt("LastLoadedVersion",145);//If someone got s new explanation before on tilt controlls, its too late for them
				}
			}
			
			return;
		}
		
		if(ShowLoad){
			GUI.Box(new Rect(-Screen.width*0.1f, -Screen.height*0.1f, Screen.width*1.2f, Screen.height* 1.2f ),"");
			GUI.Label(new Rect(Screen.width*0.35f, Screen.height*0.4f, Screen.width*0.3f, Screen.height* 0.2f ),"Loading... Get ready!");
			GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.8f, Screen.width*0.9f, Screen.height* 0.2f ),"Tip: " +AllTips[RandomTip]);
			return;
		}
		
		if(Showing == 45){//cam view
			GUI.Box(new Rect(Screen.width*0.05f ,Screen.height*0.22f ,Screen.width*0.46f ,Screen.height*0.42f ),"");
			
			GUI.Label(new Rect(Screen.width*0.07f, Screen.height*0.25f, Screen.width*0.4f, Screen.height* 0.1f ),"Camera view");
			
			if(IsCamFirstPerson == 1) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.07f, Screen.height*0.35f, Screen.width*0.21f, Screen.height* 0.1f ),"First Person")){
				IsCamFirstPerson = 1;
				PlayerPrefs.SetInt("IsCamFirstPerson",1);
			}
			GUI.enabled=true;
			
			if(IsCamFirstPerson == 0) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.28f, Screen.height*0.35f, Screen.width*0.21f, Screen.height* 0.1f ),"Third Person")){
				IsCamFirstPerson = 0;
				PlayerPrefs.SetInt("IsCamFirstPerson",0);
			}
			GUI.enabled=true;
			
			if(IsCamFirstPerson == 1) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.07f, Screen.height*0.5f, Screen.width*0.42f, Screen.height* 0.1f ),"Third Person Camera Options")){
				if(Commercial){
					Commercial.gameObject.SendMessage("HideBanner");
				}
				GetComponent<AudioSource>().Play();
				StartCamOptions();
				Showing=5;
				CircleTrans.gameObject.SetActive(true);
			}
			GUI.enabled=true;
			
			
			if(GUI.Button(new Rect(Screen.width*0.7f, Screen.height*0.8f, Screen.width*0.2f, Screen.height* 0.1f),"Back")){
				GetComponent<AudioSource>().Play();
				Showing = 4;
			}
			
		}
		
		if(Showing == 5){//camera settings
			GUI.Box(new Rect(Screen.width*0.07f ,Screen.height*0.1f ,Screen.width*0.36f ,Screen.height*0.2f ),"");
			
			
			GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.12f, Screen.width*0.3f, Screen.height* 0.1f ),"Camera Offset");
			CamTargetX = GUI.HorizontalSlider(new Rect(Screen.width*0.1f, Screen.height*0.23f, Screen.width*0.3f, Screen.height* 0.1f ),CamTargetX,-1,1);
			if(CamTargetX < 0.1f && CamTargetX > -0.1f) CamTargetX=0;
			
			GUI.Box(new Rect(Screen.width*0.07f ,Screen.height*0.32f ,Screen.width*0.36f ,Screen.height*0.2f ),"");
			
			GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.34f, Screen.width*0.3f, Screen.height* 0.1f ),"Camera Distance");
			CamDistance = GUI.HorizontalSlider(new Rect(Screen.width*0.1f, Screen.height*0.45f, Screen.width*0.3f, Screen.height* 0.1f ),CamDistance,1.5f,5);
			
			GUI.Box(new Rect(Screen.width*0.07f ,Screen.height*0.54f ,Screen.width*0.36f ,Screen.height*0.2f ),"");
			
			GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.56f, Screen.width*0.3f, Screen.height* 0.1f ),"Camera Height");
			CamHeight = GUI.HorizontalSlider(new Rect(Screen.width*0.1f, Screen.height*0.67f, Screen.width*0.3f, Screen.height* 0.1f ),CamHeight,0,1.8f);
			
			GUI.Box(new Rect(Screen.width*0.07f ,Screen.height*0.76f ,Screen.width*0.36f ,Screen.height*0.2f ),"");
			
			GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.78f, Screen.width*0.3f, Screen.height* 0.1f ),"Camera Damping");
			CamDamping = GUI.HorizontalSlider(new Rect(Screen.width*0.1f, Screen.height*0.89f, Screen.width*0.3f, Screen.height* 0.1f ),CamDamping,3,15);
			
			Vector3 followpos = Model.position;
			followpos.y = followpos.y + 0.63f;
			followpos = followpos + Model.right * CamTargetX;
			
			followobj.position = followpos; 
			
			SmoothFollow CamSpecs = (SmoothFollow)transform.GetComponent(typeof(SmoothFollow));
			CamSpecs.distance = CamDistance;
			CamSpecs.height = CamHeight;
			CamSpecs.heightDamping = CamDamping;
			CamSpecs.rotationDamping = CamDamping;
			
			GUI.Label(new Rect(Screen.width*0.55f, Screen.height*0.25f, Screen.width*0.3f, Screen.height* 0.2f ),"Drag your finger here to see the damping effect.");
			
			if(GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.8f, Screen.width*0.2f, Screen.height* 0.1f),"Reset To Default")){
				GetComponent<AudioSource>().Play();
				SetCamDefault();
				StartCamOptions();
			}
			if(GUI.Button(new Rect(Screen.width*0.7f, Screen.height*0.8f, Screen.width*0.2f, Screen.height* 0.1f),"Accept")){
				
				if(Commercial){
					Commercial.gameObject.SendMessage("UnHideBanner");
				}
				
				GetComponent<AudioSource>().Play();
				StopCamOptions(true);
				Showing = 45;
			}
			return;
		}
		
		if(Showing == 4){//Options menu
			if(GUI.Button(new Rect(Screen.width*0.07f, Screen.height*0.19f, Screen.width*0.36f, Screen.height* 0.1f ),"GUI Options")){
				GetComponent<AudioSource>().Play();
				Showing = 105;
				GUIGrounded =true;
				if(Commercial){
					Commercial.gameObject.SendMessage("HideBanner");
				}
			}
			
			if(GUI.Button(new Rect(Screen.width*0.07f, Screen.height*0.31f, Screen.width*0.36f, Screen.height* 0.1f ),"Camera Options")){
				GetComponent<AudioSource>().Play();
				Showing = 45;
			}
			
			GUI.Box(new Rect(Screen.width*0.05f ,Screen.height*0.43f ,Screen.width*0.4f ,Screen.height*0.22f ),"");
			GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.44f, Screen.width*0.4f, Screen.height* 0.1f ),"Sounds");
			if(Mute ==0) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.07f, Screen.height*0.52f, Screen.width*0.18f, Screen.height* 0.1f ),"Enabled")){
				GetComponent<AudioSource>().Play();
				Mute = 0;
				GetComponent<AudioSource>().volume = 0.9f;
				PlayerPrefs.SetInt("Mute",0);
			}
			GUI.enabled=true;
			
			if(Mute ==1) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.52f, Screen.width*0.18f, Screen.height* 0.1f ),"Disabled")){
				GetComponent<AudioSource>().Play();
				Mute = 1;
				GetComponent<AudioSource>().volume = 0;
				PlayerPrefs.SetInt("Mute",1);
			}
			GUI.enabled=true;
			
			GUI.Box(new Rect(Screen.width*0.05f ,Screen.height*0.66f ,Screen.width*0.4f ,Screen.height*0.27f ),"");
			GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.67f, Screen.width*0.4f, Screen.height* 0.1f ),"To fly out over ramps");
			if(ToFlyOut ==0) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.07f, Screen.height*0.75f, Screen.width*0.18f, Screen.height* 0.1f ),"Dont Crouch")){
				GetComponent<AudioSource>().Play();
				ToFlyOut = 0;
				PlayerPrefs.SetInt("ToFlyOut",0);
			}
			GUI.enabled=true;
			
			if(ToFlyOut ==1) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.75f, Screen.width*0.18f, Screen.height* 0.1f ),"Press Down")){
				GetComponent<AudioSource>().Play();
				ToFlyOut = 1;
				PlayerPrefs.SetInt("ToFlyOut",1);
			}
			GUI.enabled=true;
			
			GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.85f, Screen.width*0.4f, Screen.height* 0.1f ),"when reaching the top");
			
			
			if(GUI.Button(new Rect(Screen.width*0.7f, Screen.height*0.8f, Screen.width*0.2f, Screen.height* 0.1f),"Accept")){
				GetComponent<AudioSource>().Play();
				Showing = 6;
			}
			return;
		}

		if(Showing == 0){
			
			if(ShowIAPStore) GUI.enabled=false;
			
			if(ShowGameModeExpl){
				
				GUI.Box(new Rect(Screen.width*0.25f ,Screen.height*0.2f ,Screen.width*0.5f ,Screen.height*0.6f ),"");
				
				GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.21f, Screen.width*0.5f, Screen.height* 0.1f ), GameModeTitles [CurrentGameMode]);
				
				GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.35f, Screen.width*0.5f, Screen.height* 0.4f ), GameModeText[CurrentGameMode]);
				
				if(GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.65f, Screen.width*0.2f, Screen.height* 0.1f),"Okay")){
					
					ShowGameModeExpl = false;
					
				}
				
				return;
			}
			
			float showbar = (Screen.width*0.4f)/(EndAcum - StartAcum) * (AccumulatedPoints - StartAcum) ;
			if(SkillPointsEarned == 30) showbar = Screen.width*0.4f;
			
			GUI.DrawTexture(new Rect(Screen.width*0.525f - Screen.height*0.01f,Screen.height*0.87f,Screen.width*0.4f + Screen.height*0.02f,Screen.height*0.1f),BlackText);
			
			GUI.DrawTexture(new Rect(Screen.width*0.525f,Screen.height*0.88f,Screen.width*0.4f,Screen.height*0.08f),greytext);
			GUI.DrawTexture(new Rect(Screen.width*0.525f,Screen.height*0.88f,showbar,Screen.height*0.08f),yellowtext);
			string showSkillPoints = "Level " + (SkillPointsEarned + 1);
			if(FreeSkillPoints > 0) showSkillPoints = showSkillPoints + "(+" + FreeSkillPoints + ")";
			
			GUI.Label(new Rect(Screen.width*0.625f,Screen.height*0.78f,Screen.width *0.2f,Screen.height*0.2f),showSkillPoints);
			GUI.Label(new Rect(Screen.width*0.475f,Screen.height*0.8f,Screen.width*0.2f,Screen.height*0.1f),"0");
			GUI.Label(new Rect(Screen.width*0.775f,Screen.height*0.8f,Screen.width*0.2f,Screen.height*0.1f),(EndAcum - StartAcum).ToString("n0"));
			GUI.Label(new Rect(Screen.width*0.525f,Screen.height*0.88f,Screen.width*0.4f,Screen.height*0.1f),(AccumulatedPoints - StartAcum).ToString("n0"));
			
			GUI.Box(new Rect(Screen.width*0.115f ,Screen.height*0.205f ,Screen.width*0.37f ,Screen.width*0.25f),"");
			GUI.DrawTexture(new Rect(Screen.width*0.125f,Screen.height*0.22f,Screen.width*0.35f,Screen.width*0.35f),MapTextures[ShownMap]);
			
			if(SkillPointsEarned < MapUnlockedAtLevel[ShownMap]){
				GUI.DrawTexture(new Rect(Screen.width*0.125f,Screen.height*0.22f,Screen.width*0.35f,Screen.width*0.35f),MapLockedTexture);
			}
			
			if(ShownMap == 0) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.11f - Screen.height*0.115f, Screen.height*0.38f,Screen.height*0.115f,Screen.height*0.115f ),"<")){
				GetComponent<AudioSource>().Play();
				if(ShownMap>0){
					ShownMap--;
					LoadHighScoreText();
				}
			}
			if(!ShowQuit && !ShowIAPStore) GUI.enabled=true;
			
			if(ShownMap >= MapTextures.Length -1) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.49f, Screen.height*0.38f,Screen.height*0.115f,Screen.height*0.115f ),">")){
				GetComponent<AudioSource>().Play();
				if(ShownMap<MapTextures.Length-1){
					ShownMap++;
					LoadHighScoreText();
				}
			}	
			if(!ShowQuit && !ShowIAPStore) GUI.enabled=true;
			
			if(SkillPointsEarned < MapUnlockedAtLevel[ShownMap]) GUI.enabled = false;
			
			if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.89f, Screen.width*0.3f, Screen.height* 0.09f),"Play Map")){
				PlayerPrefs.SetInt("LastPlayedMap",ShownMap);
				PlayerPrefs.SetInt("LastPlayedMode",CurrentGameMode);
				GetComponent<AudioSource>().Play();
				RandomTip = UnityEngine.Random.Range(0,AllTips.Length);
				LoadMap(ShownMap+1);
			}
			if(!ShowQuit && !ShowIAPStore) GUI.enabled=true;
			
			GUI.Label(new Rect(Screen.width*0.125f, Screen.height*0.562f, Screen.width*0.35f, Screen.height* 0.1f ),HighScoreText);
			
			if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.67f, Screen.width*0.3f, Screen.height* 0.09f),"More..")){
				GetComponent<AudioSource>().Play();
				Showing = 6;
			}
			
			if(CurrentGameMode <= 0) GUI.enabled = false;
			if(GUI.Button(new Rect(Screen.width*0.12f, Screen.height*0.78f, Screen.width*0.05f, Screen.height* 0.09f),"<"))
			{
				CurrentGameMode--;
				LoadHighScoreText();
			}
			
			if(!ShowQuit && !ShowIAPStore) GUI.enabled = true;
			GUI.Label(new Rect(Screen.width*0.16f, Screen.height*0.79f, Screen.width*0.27f, Screen.height* 0.15f ),
				GameModeTitles [CurrentGameMode] );
			
			if(CurrentGameMode >= GameModeTitles.Length-1) GUI.enabled = false;
			if(GUI.Button(new Rect(Screen.width*0.43f, Screen.height*0.78f, Screen.width*0.05f, Screen.height* 0.09f),">"))
			{
				CurrentGameMode++;
				LoadHighScoreText();
			}
			
			GUI.enabled = true;
			
			if(ShowIAPStore){
				IAPStore();
			}
			
		}
		
		if(Showing == 1){
			GUI.Box(new Rect(Screen.width*0.02f, Screen.height*0.16f, Screen.width*0.57f, Screen.height*0.79f ),"");
			
			float height = Screen.height*0.28f;
			
			GUI.Label(new Rect(Screen.width*0.02f, Screen.height*0.18f, Screen.width*0.2f, Screen.height* 0.1f ),"Skin Color");
			float width= Screen.width*0.22f;
			for(int i = 0;i<SkinColors.Length;i++){
				if(GUI.Button(new Rect(width, Screen.height*0.17f, Screen.width*0.05f, Screen.width*0.05f ),SkinTexts[i])){
					GetComponent<AudioSource>().Play();
					SkinMats[0].color = SkinColors[i];
					SkinMats[1].color = SkinColors[i];
				}
				width += Screen.width*0.051f;
			}
			
			for(int i=0 ; i<AllCustomizations.Length ; i++){
				ShowCustomRow(height,i);
				height = height + Screen.height*0.11f;
				if(i==1){ //Add extra button for customizing shirt design
					GUI.Label(new Rect(Screen.width*0.195f, height, Screen.width*0.19f, Screen.height*0.1f),"Shirt Design");
					
					if(CurDesign == 0) GUI.enabled=false;
					if(GUI.Button(new Rect(Screen.width*0.095f, height, Screen.width*0.1f, Screen.height*0.1f),"<")){
						GetComponent<AudioSource>().Play();
						CurDesign--;
						DesignMat.mainTexture=DesignTextures[CurDesign];
					}
					GUI.enabled=true;
					if(CurDesign >= DesignTextures.Length-1) GUI.enabled=false;
					if(GUI.Button(new Rect(Screen.width*0.345f +Screen.height*0.1f, height, Screen.width*0.1f, Screen.height*0.1f),">")){
						GetComponent<AudioSource>().Play();
						CurDesign++;
						DesignMat.mainTexture=DesignTextures[CurDesign];
					}
					GUI.enabled=true;
					
					height = height + Screen.height*0.12f;
					
				}
				
			}
			
			if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.85f, Screen.width*0.15f, Screen.height* 0.1f),"Cancel")){
				GetComponent<AudioSource>().Play();
				LoadCustomization();
				EnableDisable();
				Showing = 6;
			}
			
			if(GUI.Button(new Rect(Screen.width*0.75f, Screen.height*0.85f, Screen.width*0.15f, Screen.height* 0.1f),"Accept")){
				GetComponent<AudioSource>().Play();
				if(DenyCostum){
					LoadCustomization();
					EnableDisable();
				}else{
					SaveCustomization();
					Showing = 6;
				}
				
			}
			
			DenyCostum = false;
		}
		
		if(Showing == 2){
			
			if(GUI.Button(new Rect(Screen.width*0.025f, Screen.height*0.25f,Screen.width*0.1875f,Screen.width*0.125f),BikePartIcons[0])){
				GetComponent<AudioSource>().Play();
				Showing =21;
			}
			
			if(GUI.Button(new Rect(Screen.width*0.025f, Screen.height*0.25f + Screen.width*0.125f,Screen.width*0.1875f,Screen.width*0.125f),BikePartIcons[1])){
				GetComponent<AudioSource>().Play();
				Showing = 22;
			}
			if(GUI.Button(new Rect(Screen.width*0.025f, Screen.height*0.25f + Screen.width*0.25f,Screen.width*0.1875f,Screen.width*0.125f),BikePartIcons[2])){
				GetComponent<AudioSource>().Play();
				Showing = 23;
			}
			if(GUI.Button(new Rect(Screen.width*0.2125f, Screen.height*0.25f,Screen.width*0.1875f,Screen.width*0.125f),BikePartIcons[3])){
				GetComponent<AudioSource>().Play();
				Showing = 24;
			}
			if(GUI.Button(new Rect(Screen.width*0.2125f, Screen.height*0.25f + Screen.width*0.125f,Screen.width*0.1875f,Screen.width*0.125f),BikePartIcons[4])){
				GetComponent<AudioSource>().Play();
				Showing = 25;
			}
			if(GUI.Button(new Rect(Screen.width*0.2125f, Screen.height*0.25f + Screen.width*0.25f,Screen.width*0.1875f,Screen.width*0.125f),BikePartIcons[5])){
				GetComponent<AudioSource>().Play();
				Showing = 26;
			}
			
			if(GUI.Button(new Rect(Screen.width*0.7f, Screen.height*0.85f, Screen.width*0.2f, Screen.height* 0.1f),"Back")){
				GetComponent<AudioSource>().Play();
				Showing = 9;
			}
		}
		if((Showing>= 21 && Showing <= 26) || (Showing>=30 && Showing<=36)){
			
			GUI.Box(new Rect(Screen.width*0.04f, Screen.height*0.19f, Screen.height*0.69f, Screen.height*0.76f ),"");
			GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.19f, Screen.width*0.4f, Screen.height* 0.1f ),"Pick A Color");
			
			Vector2 clickpos = Vector2.zero;
			
			if(GUI.RepeatButton(ColorPanelRect,""))
			{
				clickpos = Event.current.mousePosition;
				float picPosX = clickpos.x-ColorPanelRect.x;
				float picPosY = clickpos.y-ColorPanelRect.y;
				
				int picpixelX = (int)(picPosX * (colorPicker.width/ColorPanelRect.width));
				int picpixelY = (int)((ColorPanelRect.height - picPosY) * (colorPicker.height/ColorPanelRect.height));
				
				Color GetTheColor = colorPicker.GetPixel(picpixelX,picpixelY);
				
				if(Showing == 21) BoardMat.color = GetTheColor;
				if(Showing == 22) WheelMat.color = GetTheColor;
				if(Showing == 23) GripMat.color = GetTheColor;
				if(Showing == 24) PegsMat.color = GetTheColor;
				if(Showing == 25) SteerMat.color = GetTheColor;
				if(Showing == 26) HandleMat.color = GetTheColor;
				
				if(Showing == 30) CustomMats[0].color = GetTheColor;
				if(Showing == 31) CustomMats[1].color = GetTheColor;
				if(Showing == 32) CustomMats[2].color = GetTheColor;
				if(Showing == 33) CustomMats[3].color = GetTheColor;
				if(Showing == 34) CustomMats[4].color = GetTheColor;
				if(Showing == 35) CustomMats[5].color = GetTheColor;
				if(Showing == 36){
					AccMaterial[0].color = GetTheColor;
					AccMaterial[1].color = GetTheColor;
					AccMaterial[2].color = GetTheColor;
				}
				
			}
			
			GUI.DrawTexture(ColorPanelRect,colorPicker);
			if(clickpos != Vector2.zero){
				GUI.DrawTexture(new Rect(clickpos.x - Screen.width*0.02f,clickpos.y - Screen.width*0.02f, Screen.width*0.04f,Screen.width*0.04f),colorSelecter);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.7f, Screen.height*0.85f, Screen.width*0.2f, Screen.height* 0.1f),"Accept")){
				GetComponent<AudioSource>().Play();
				string savecol;
				
				if(Showing == 21){
					savecol = BoardMat.color.ToString();
					PlayerPrefs.SetString("ScootCol",savecol);
					Showing =2;
				}
				if(Showing == 22){
					savecol= WheelMat.color.ToString();
					PlayerPrefs.SetString("WheelCol",savecol);
					Showing =2;					
				}
				
				if(Showing == 23){
					savecol = GripMat.color.ToString();
					PlayerPrefs.SetString("GripCol",savecol);
					Showing =2;
				}
				if(Showing == 24){
					savecol = PegsMat.color.ToString();
					PlayerPrefs.SetString("PegsCol",savecol);
					Showing =2;
				}
				if(Showing == 25){
					savecol = SteerMat.color.ToString();
					PlayerPrefs.SetString("SteerCol",savecol);
					Showing= 2;
				}
				if(Showing == 26){
					savecol = HandleMat.color.ToString();
					PlayerPrefs.SetString("HandleCol",savecol);
					Showing= 2;				
				}
				if(Showing == 30 || 
					Showing==31 || 
					Showing==32 || 
					Showing==33 || 
					Showing==34 || 
					Showing==35 || 
					Showing==36)
				{
					Showing = 1;
				}
			}
		}
		
		if(Showing == 9){
			if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.35f, Screen.width*0.3f, Screen.height* 0.1f),"Scooter Parts")){
				GetComponent<AudioSource>().Play();
				Showing = 10;
			}
			if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.5f, Screen.width*0.3f, Screen.height* 0.1f),"Scooter Colors")){
				GetComponent<AudioSource>().Play();
				Showing = 2;
			}
			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.85f, Screen.width*0.3f, Screen.height* 0.1f),"Back")){
				GetComponent<AudioSource>().Play();
				Showing = 6;
			}
		}
		
		if(Showing==10){
			GUI.Box(new Rect(Screen.width*0.05f, Screen.height*0.3f, Screen.width*0.425f,Screen.height*0.38f),"");
			
			if(ActivePartsBody <=0) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.075f, Screen.height*0.37f, Screen.width*0.1f,Screen.height*0.1f),"<")){
				GetComponent<AudioSource>().Play();
				PartsBody[ActivePartsBody].SetActive(false);
				ActivePartsBody--;
				PartsBody[ActivePartsBody].SetActive(true);
			}
			GUI.enabled=true;
			
			GUI.Label(new Rect(Screen.width*0.175f, Screen.height*0.37f, Screen.width*0.175f, Screen.height* 0.1f ),"Body Part");
			
			if(ActivePartsBody >= PartsBody.Length -1) GUI.enabled =false;
			if(GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.37f, Screen.width*0.1f,Screen.height*0.1f),">")){
				GetComponent<AudioSource>().Play();
				PartsBody[ActivePartsBody].SetActive(false);
				ActivePartsBody++;
				PartsBody[ActivePartsBody].SetActive(true);
			}
			GUI.enabled=true;
			
			if(ActivePartsSteer <=0) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.075f, Screen.height*0.52f, Screen.width*0.1f,Screen.height*0.1f),"<")){
				GetComponent<AudioSource>().Play();
				PartsSteer[ActivePartsSteer].SetActive(false);
				ActivePartsSteer--;
				PartsSteer[ActivePartsSteer].SetActive(true);
			}
			GUI.enabled=true;
			
			GUI.Label(new Rect(Screen.width*0.175f, Screen.height*0.52f, Screen.width*0.175f, Screen.height* 0.1f ),"Steer Part");
			
			if(ActivePartsSteer >= PartsSteer.Length -1) GUI.enabled =false;
			if(GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.52f, Screen.width*0.1f,Screen.height*0.1f),">")){
				GetComponent<AudioSource>().Play();
				PartsSteer[ActivePartsSteer].SetActive(false);
				ActivePartsSteer++;
				PartsSteer[ActivePartsSteer].SetActive(true);
			}
			GUI.enabled=true;
			
			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.85f, Screen.width*0.3f, Screen.height* 0.1f),"Back")){
				GetComponent<AudioSource>().Play();
				
				PlayerPrefs.SetInt("PartsSteer",ActivePartsSteer);
				PlayerPrefs.SetInt("PartsBody",ActivePartsBody);
				Showing =9;
			}
		}
		
		if(Showing == 6){
			if(ShowTrickList){
				
				if(!ShowGrindList){
					float width= Screen.height*0.8f;
					if(width*2 > Screen.width) width = Screen.width*0.48f;
					GUI.DrawTexture(new Rect(Screen.width*0.5f - width,Screen.height*0.45f - width*0.5f,width*2,width),TrickListText);
				}else{
					float width= Screen.height*0.8f;
					if(width*2 > Screen.width) width = Screen.width*0.48f;
					GUI.DrawTexture(new Rect(Screen.width*0.5f - width,Screen.height*0.45f - width*0.5f,width*2,width),GrindListText);
				}
				
				string showtxt = "Grind List";
				if(ShowGrindList) showtxt = "Trick List";
				if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.89f,Screen.width*0.2f,Screen.height*0.1f),showtxt)){
					ShowGrindList=!ShowGrindList;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.89f,Screen.width*0.2f,Screen.height*0.1f),"Back")){
					
					if(Commercial){
						Commercial.gameObject.SendMessage("UnHideBanner");
					}
					
					ShowGrindList=false;
					ShowTrickList=false;
				}
				return;
			}
			
			if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.17f, Screen.width*0.3f, Screen.height* 0.1f),"Customize Rider")){
				GetComponent<AudioSource>().Play();
				Showing =1;
			}
			if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.29f, Screen.width*0.3f, Screen.height* 0.1f),"Customize Scooter")){
				GetComponent<AudioSource>().Play();
				Showing =9;
			}
			string showleft = "Rider Skills";
			if(FreeSkillPoints > 0) showleft = showleft + " ("+FreeSkillPoints+")";
			
			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.17f, Screen.width*0.3f, Screen.height* 0.1f),showleft)){
				GetComponent<AudioSource>().Play();
				Showing =7;
			}
			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.29f, Screen.width*0.3f, Screen.height* 0.1f),"Challenges")){
				GetComponent<AudioSource>().Play();
				Showing =8;
				return;
			}
			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.44f, Screen.width*0.3f, Screen.height* 0.15f),
				"How To Play\r\n(Youtube Video)")){
				
				Application.OpenURL("https://www.youtube.com/watch?v=FjgcvbutqJY");
			}
			if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.59f, Screen.width*0.3f, Screen.height* 0.1f),"Custom Maps")){
				GetComponent<AudioSource>().Play();
				ChangeToCustom ();
			}
			if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.74f, Screen.width*0.3f, Screen.height* 0.1f),"Options")){
				GetComponent<AudioSource>().Play();
				Showing =4;
				ToFlyOut = PlayerPrefs.GetInt("ToFlyOut");
				return;
			}
			if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.44f, Screen.width*0.3f, Screen.height* 0.1f),"Trick List")){
				
				if(Commercial){
					Commercial.gameObject.SendMessage("HideBanner");
				}
				
				ShowTrickList=true;
			}
			
			if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.85f, Screen.width*0.3f, Screen.height* 0.1f),"Graphics Options")){
				GetComponent<AudioSource>().Play();
				Showing =66;
				
			}
			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.85f, Screen.width*0.3f, Screen.height* 0.1f),"Back")){
				GetComponent<AudioSource>().Play();
				Showing = 0;
			}
		}
		
		if(Showing == 66){
			
			GUI.Box(new Rect(Screen.width*0.08f ,Screen.height*0.26f ,Screen.width*0.44f ,Screen.height*0.3f ),"");
			GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.3f, Screen.width*0.4f, Screen.height* 0.1f ),"Graphics Quality");
			
			if(GraphicsQuality ==0) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.38f, Screen.width*0.19f, Screen.height* 0.1f ),"Normal")){
				GetComponent<AudioSource>().Play();
				GraphicsQuality = 0;
				PlayerPrefs.SetInt("GraphicsQuality",GraphicsQuality);
				if(GraphicsQuality == 0) QualitySettings.SetQualityLevel(2,true);
				if(GraphicsQuality == 1) QualitySettings.SetQualityLevel(4,true);
			}
			GUI.enabled=true;
			
			if(GraphicsQuality ==1) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.31f, Screen.height*0.38f, Screen.width*0.19f, Screen.height* 0.1f ),"High")){
				GetComponent<AudioSource>().Play();
				GraphicsQuality = 1;
				PlayerPrefs.SetInt("GraphicsQuality",GraphicsQuality);
				
				if(GraphicsQuality == 0) QualitySettings.SetQualityLevel(2,true);
				if(GraphicsQuality == 1) QualitySettings.SetQualityLevel(4,true);
			}
			GUI.enabled=true;
			

			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.85f, Screen.width*0.3f, Screen.height* 0.1f),"Back")){
				GetComponent<AudioSource>().Play();
				Showing = 6;
			}
		}
		
		if(Showing == 105){
			bool[] AvailabletoShow = ShownWhileGrounded;
			if(!GUIGrounded) AvailabletoShow = ShownWhileInAir;
			
			for(int i = 0;i<10;i++){
				if(AvailabletoShow[i])
					GUI.DrawTexture(new Rect(Screen.width * PlayGUIPositions[i].x,Screen.height * PlayGUIPositions[i].y,
						Screen.width * PlayGUISizes[i].x, Screen.width * PlayGUISizes[i].y),PlayGUITextures[i]);
			}
			
			int tmptxtsizeY = GUI.skin.label.fontSize;
			GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
			
			Color tmpColor = GUI.color;
			GUI.color = GUIColors[ActiveGUIColor];
			
			GUI.Label(new Rect(Screen.width * PlayGUIPositions[10].x,Screen.height * PlayGUIPositions[10].y,
				Screen.width * PlayGUISizes[10].x, Screen.width * PlayGUISizes[10].y),"Time/Next Trick:\r\n180 Nosegrab\r\nBoardslide\r\n360 Japan Air to Method");
			
			GUI.Label(new Rect(Screen.width * PlayGUIPositions[11].x,Screen.height * PlayGUIPositions[11].y,
				Screen.width * PlayGUISizes[11].x, Screen.height * PlayGUISizes[11].y),"Points Earned");
			
			GUI.color = Color.green;
			
			TextAnchor tmpTxtAnch =GUI.skin.label.alignment;
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			
			GUI.Label(new Rect(Screen.width * PlayGUIPositions[12].x,Screen.height * PlayGUIPositions[12].y,
				Screen.width * PlayGUISizes[12].x, Screen.height * PlayGUISizes[12].y),"Trick Points");
			
			GUI.color = GUIColors[ActiveGUIColor];
			
			GUI.Label(new Rect(Screen.width * PlayGUIPositions[13].x,Screen.height * PlayGUIPositions[13].y,
				Screen.width * PlayGUISizes[13].x, Screen.height * PlayGUISizes[13].y),"Trick Name");
			GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.025f);
			GUI.Label(new Rect(Screen.width * PlayGUIPositions[14].x,Screen.height * PlayGUIPositions[14].y,
				Screen.width * PlayGUISizes[14].x, Screen.height * PlayGUISizes[14].y),"Trick Line");
			GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
			
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			
			GUI.Label(new Rect(Screen.width * PlayGUIPositions[15].x,Screen.height * PlayGUIPositions[15].y,
				Screen.width * PlayGUISizes[15].x, Screen.height * PlayGUISizes[15].y),"Bonuses");
			
			GUI.skin.label.alignment = tmpTxtAnch;
			
			GUI.color = tmpColor;
			
			GUI.skin.label.fontSize = tmptxtsizeY;
			
			if(ShowGUIOptions) {
				GUI.Box(new Rect(Screen.width * 0.2f,Screen.height * 0.13f,Screen.width * 0.6f,Screen.height * 0.79f),"");
				GUI.Box(new Rect(Screen.width * 0.2f,Screen.height * 0.13f,Screen.width * 0.6f,Screen.height * 0.79f),"");
			}
			
			string showtxt ="Move GUI Objects";
			if(!ShowGUIOptions) showtxt = "GUI Options";
			if(GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.15f, Screen.width*0.3f, Screen.height* 0.1f),showtxt)){
				GetComponent<AudioSource>().Play();
				ShowGUIOptions = !ShowGUIOptions;
				if(!ShowGUIOptions) ShowMoveLabelTime = Time.time + 3;
			}
			
			if(ShowGUIOptions){
				GUI.Label(new Rect(Screen.width*0.21f,Screen.height*0.37f,Screen.width*0.25f,Screen.height*0.1f),"Edit GUI While");
				if(GUIGrounded) GUI.enabled=false;
				if(GUI.Button(new Rect(Screen.width*0.47f, Screen.height*0.35f, Screen.width*0.15f, Screen.height* 0.1f),"On Ground")){
					GetComponent<AudioSource>().Play();
					GUIGrounded =true;
				}
				GUI.enabled=true;
				
				if(!GUIGrounded) GUI.enabled=false;
				if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.35f, Screen.width*0.15f, Screen.height* 0.1f),"In Air")){
					GetComponent<AudioSource>().Play();
					GUIGrounded =false;
				}
				GUI.enabled=true;
				
				GUI.Label(new Rect(Screen.width*0.21f,Screen.height*0.52f,Screen.width*0.25f,Screen.height*0.1f),"Control Turn With");
				if(ControlWith == 0) GUI.enabled = false;
				if(GUI.Button(new Rect(Screen.width*0.47f, Screen.height*0.5f, Screen.width*0.15f, Screen.height* 0.1f),"Tilt")){
					GetComponent<AudioSource>().Play();
					
					ShownWhileGrounded[6]=false;
					ShownWhileGrounded[7]=false;
					ShownWhileInAir[6]=false;
					ShownWhileInAir[7]=false;
					
					ControlWith=0;
					PlayerPrefs.SetInt("ControlWith",0);
					LoadDefaultGUI();
					SaveGUI();
				}
				GUI.enabled=true;
				
				if(ControlWith == 1) GUI.enabled = false;
				if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.5f, Screen.width*0.15f, Screen.height* 0.1f),"Buttons")){
					GetComponent<AudioSource>().Play();
					
					ShownWhileGrounded[6]=true;
					ShownWhileGrounded[7]=true;
					ShownWhileInAir[6]=true;
					ShownWhileInAir[7]=true;
					
					ControlWith=1;
					PlayerPrefs.SetInt("ControlWith",1);
					LoadDefaultGUI();
					SaveGUI();
				}
				GUI.enabled=true;
				
				GUI.Label(new Rect(Screen.width*0.21f,Screen.height*0.67f,Screen.width*0.25f,Screen.height*0.1f),"GUI Text Color");
				if(ActiveGUIColor == 0) GUI.enabled=false;
				if(GUI.Button(new Rect(Screen.width*0.47f, Screen.height*0.65f, Screen.width*0.15f, Screen.height* 0.1f),"<")){
					GetComponent<AudioSource>().Play();
					ActiveGUIColor--;
				}
				GUI.enabled=true;
				if(ActiveGUIColor >= GUIColors.Length-1) GUI.enabled=false;
				if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.65f, Screen.width*0.15f, Screen.height* 0.1f),">")){
					GetComponent<AudioSource>().Play();
					ActiveGUIColor++;
				}
				GUI.enabled=true;
				
				if(GUI.Button(new Rect(Screen.width*0.21f, Screen.height*0.8f, Screen.width*0.28f, Screen.height* 0.1f),"Reset To Default")){
					GetComponent<AudioSource>().Play();
					LoadDefaultGUI();
				}
				
				if(GUI.Button(new Rect(Screen.width*0.51f, Screen.height*0.8f, Screen.width*0.28f, Screen.height* 0.1f),"Save And Exit")){
					GetComponent<AudioSource>().Play();
					SaveGUI();
					Showing =4;
					
					if(Commercial){
						Commercial.gameObject.SendMessage("UnHideBanner");
					}
					return;
				}
			}else{
				if(Time.time < ShowMoveLabelTime){
					float alpha = 0;
					
					float gettime = ShowMoveLabelTime - Time.time;
					if(gettime < 0.5f) alpha = 0.5f + gettime;
					if(gettime >= 0.5f && gettime <= 2) alpha = 1;
					if(gettime > 2) alpha = 3 - gettime;
					
					Color tmpGUIColor = GUI.color;
					tmpGUIColor.a = alpha;
					GUI.color = tmpGUIColor;
					
					GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.35f,Screen.width*0.4f,Screen.height*0.2f),"Drag GUI elements to move them");
					
					
					Color tmpGUIColorBack = GUI.color;
					tmpGUIColorBack.a = 1;
					GUI.color = tmpGUIColorBack;
				}
			}
		}
		
		if(Showing == 7){
			GUI.Box(new Rect(Screen.width*0.05f,Screen.height*0.2f,Screen.width*0.34f + Screen.height*0.2f,Screen.height*0.77f),"");
			GUI.Label(new Rect(Screen.width*0.05f,Screen.height*0.21f,Screen.width*0.34f + Screen.height*0.2f,Screen.height*0.6f),"Free Skill Points: " + FreeSkillPoints);
			float height= Screen.height*0.32f;
			for(int i = 0;i<Skills.Length;i++){
				if(Skills[i] >= 5 || FreeSkillPoints <=0) GUI.enabled =false;
				if(GUI.Button(new Rect(Screen.width*0.38f + Screen.height*0.1f,height - Screen.height* 0.02f,
					Screen.height*0.1f,Screen.height * 0.1f),"+"))
				{
					GetComponent<AudioSource>().Play();
					Skills[i]++;
					FreeSkillPoints--;
				}
				GUI.enabled =true;
				GUI.Label(new Rect(Screen.width*0.07f + Screen.height*0.1f,height - Screen.height* 0.03f,
					Screen.width*0.3f,Screen.height * 0.1f),SkillNames[i] + " " + Skills[i] + "/5");
				GUI.DrawTexture(new Rect(Screen.width*0.07f+ Screen.height*0.1f,height + Screen.height*0.04f,Screen.width*0.3f,Screen.height*0.03f),greytext);
				
				
				float showbar = Screen.width*0.28f;
				showbar = showbar/5 * Skills[i] + Screen.width*0.02f;
				
				GUI.DrawTexture(new Rect(Screen.width*0.07f+ Screen.height*0.1f,height + Screen.height*0.04f,showbar,Screen.height*0.03f),yellowtext);
				height = height + Screen.height*0.11f;
			}
			
			if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.85f, Screen.width*0.3f, Screen.height* 0.1f),"Accept")){
				GetComponent<AudioSource>().Play();
				
				SaveStats();
				Showing=6;
			}
		}
		if(Showing == 8){
			GUI.Box(new Rect(Screen.width*0.05f,Screen.height*0.2f,Screen.width*0.5f,Screen.height*0.75f),"");
			GUI.Label(new Rect(Screen.width*0.1f,Screen.height*0.21f,Screen.width*0.4f,Screen.height*0.1f),"Challenges Completed " + ChallengesCompleted + "/25");
			float height= Screen.height*0.32f;
			for(int i = 0;i<ChallengeBoard.Length;i++){
				
				string[] alltxt = ChallengeTexts[i].Split( new[] { "#" }, StringSplitOptions.None);
				
				if(ChallengeBoard[i] <5)
					GUI.Label(new Rect(Screen.width*0.1f,height - Screen.height* 0.03f,
						Screen.width*0.4f,Screen.height * 0.1f),alltxt[0] +  ChallengeVals[i][ChallengeBoard[i]] + alltxt[1]);
				else
					GUI.Label(new Rect(Screen.width*0.1f,height - Screen.height* 0.03f,
						Screen.width*0.4f,Screen.height * 0.1f),"Challenge Completed");
				
				GUI.DrawTexture(new Rect(Screen.width*0.1f,height + Screen.height*0.05f,Screen.width*0.4f,Screen.height*0.03f),greytext);
				
				float showbar = Screen.width*0.38f;
				showbar = showbar/5 * ChallengeBoard[i] + Screen.width*0.02f;
				
				GUI.DrawTexture(new Rect(Screen.width*0.1f,height + Screen.height*0.05f,showbar,Screen.height*0.03f),bluetext);
				
				height = height + Screen.height*0.13f;
			}
			
			if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.85f, Screen.width*0.3f, Screen.height* 0.1f),"Back")){
				GetComponent<AudioSource>().Play();
				Showing=6;
			}
		}
		
		GUI.enabled =true;
		
		if(ShowQuit){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height ),BlackText);
			
			if(WhatToShowOnQuit == 3){ //show new game full pica ad
				ShowNewGameAd(2);
				return;
			}
			
			if(WhatToShowOnQuit == 0){
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.04f);
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.12f, Screen.width*0.8f, Screen.height* 0.2f ),
					"Have you tried all the Freestyle Extreme games?",label);
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
				
				
				GUI.DrawTexture(new Rect(Screen.width*0.1f, Screen.height*0.3f, Screen.width*0.2f, Screen.width* 0.2f ),OtherGameTexts[0]);
				GUI.Label(new Rect(Screen.width*0.075f, Screen.height*0.65f, Screen.width*0.25f, Screen.height* 0.2f ),
					"Skating Freestyle Extreme 3D",label);
				
				GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.3f, Screen.width*0.2f, Screen.width* 0.2f ),OtherGameTexts[1]);
				GUI.Label(new Rect(Screen.width*0.375f, Screen.height*0.65f, Screen.width*0.25f, Screen.height* 0.2f ),
					"Inline Freestyle Extreme 3D",label);
				
				GUI.DrawTexture(new Rect(Screen.width*0.7f, Screen.height*0.3f, Screen.width*0.2f, Screen.width* 0.2f ),OtherGameTexts[2]);
				GUI.Label(new Rect(Screen.width*0.675f, Screen.height*0.65f, Screen.width*0.25f, Screen.height* 0.2f ),
					"BMX Freestyle Extreme 3D",label);
				
				Texture tickBox = null;
				if(DontShowOtherGames == 1) tickBox = CheckBoxYes;
				
				if(GUI.Button(new Rect(Screen.width*0.017f, Screen.height*0.8f, Screen.height*0.08f, Screen.height* 0.08f ),tickBox))
				{
					if(DontShowOtherGames ==0) DontShowOtherGames = 1;
					else DontShowOtherGames = 0;
					
					PlayerPrefs.SetInt("DontShowOtherGames",DontShowOtherGames);
				}
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.025f);
				GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.8f , Screen.width*0.4f, Screen.height* 0.1f ),
					"Dont show this again");
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
			}
			if(WhatToShowOnQuit == 1){
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.04f);
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.12f, Screen.width*0.8f, Screen.height* 0.2f ),
					"Have you tried the Freestyle Mountain games?",label);
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
				
				
				GUI.DrawTexture(new Rect(Screen.width*0.1f, Screen.height*0.3f, Screen.width*0.2f, Screen.width* 0.2f ),OtherGameTexts[3]);
				GUI.Label(new Rect(Screen.width*0.075f, Screen.height*0.65f, Screen.width*0.25f, Screen.height* 0.2f ),
					"Snowboard Freestyle Mountain",label);
				
				GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.3f, Screen.width*0.2f, Screen.width* 0.2f ),OtherGameTexts[4]);
				GUI.Label(new Rect(Screen.width*0.375f, Screen.height*0.65f, Screen.width*0.25f, Screen.height* 0.2f ),
					"Snowscooter Freestyle Mountain",label);
				
				GUI.DrawTexture(new Rect(Screen.width*0.7f, Screen.height*0.3f, Screen.width*0.2f, Screen.width* 0.2f ),OtherGameTexts[5]);
				GUI.Label(new Rect(Screen.width*0.675f, Screen.height*0.65f, Screen.width*0.25f, Screen.height* 0.2f ),
					"Ski Freestyle Mountain",label);
				
				
				Texture2D tickBox = null;
				if(DontShowSnow == 1) tickBox = CheckBoxYes;
				
				if(GUI.Button(new Rect(Screen.width*0.017f, Screen.height*0.8f, Screen.height*0.08f, Screen.height* 0.08f ),tickBox))
				{
					if(DontShowSnow ==0) DontShowSnow = 1;
					else DontShowSnow = 0;
					
					PlayerPrefs.SetInt("DontShowSnow",DontShowSnow);
				}
				
				GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.8f , Screen.width*0.4f, Screen.height* 0.1f ),
					"Dont show this again");
				
			}
			if(WhatToShowOnQuit == 2){
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.04f);
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.12f, Screen.width*0.8f, Screen.height* 0.2f ),
					"Rate your experience",label);
				GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.028f);
				
				
				GUI.DrawTexture(new Rect(Screen.width*0.1f, Screen.height*0.3f, Screen.width*0.25f, Screen.width* 0.25f ),ThisGameText);
				
				GUI.Label(new Rect(Screen.width*0.35f, Screen.height*0.32f, Screen.width*0.55f, Screen.height* 0.3f ),
					"Enjoyed the game?",label);
				
				GUI.Label(new Rect(Screen.width*0.35f, Screen.height*0.42f, Screen.width*0.55f, Screen.height* 0.3f ),
					"5-star ratings from you help us provide often and free updates!",label);
				
				GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.6f, Screen.width*0.5f, Screen.width* 0.1f ),FiveStars);
				
				Texture2D tickBox = null;
				if(DontShowRateMe == 1) tickBox = CheckBoxYes;
				
				if(GUI.Button(new Rect(Screen.width*0.017f, Screen.height*0.8f, Screen.height*0.08f, Screen.height* 0.08f ),tickBox))
				{
					
					if(DontShowRateMe ==0) DontShowRateMe = 1;
					else DontShowRateMe = 0;
					
					PlayerPrefs.SetInt("DontShowRateMe",DontShowRateMe);
				}
				GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.8f , Screen.width*0.4f, Screen.height* 0.1f ),
					"Dont show this again");
			}
			
			
			
			if(GUI.Button(new Rect(0, Screen.height*0.9f, Screen.width*0.5f, Screen.height* 0.1f),"Cancel")){
				GetComponent<AudioSource>().Play();
				ShowQuit = false;
				
				if(Commercial){
					Commercial.gameObject.SendMessage("UnHideBanner");
				}
			}
			if(GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.9f, Screen.width*0.5f, Screen.height* 0.1f),"Exit Game")){
				PlayerPrefs.SetInt("LastPlayedMap",0);
				PlayerPrefs.SetInt("LastPlayedMode",0);
				Application.Quit();
			}
		}
	}
	
	public virtual void ShowCustomRow(float height ,int i){// The customizations parts as they are gained and bought.
		
		if(Selected[i] == 0) GUI.enabled=false;
		Color defaultButtonColor = GUI.color;
		
		if(GUI.Button(new Rect(Screen.width*0.035f, height, Screen.width*0.1f, Screen.height*0.1f),"<")){
			GetComponent<AudioSource>().Play();
			if(Selected[i]>0){
				ChangeItem(i,Selected[i],Selected[i]-1);
				Selected[i]=Selected[i]-1;
			}
		}
		GUI.enabled=true;
		
		if(Selected[i]>=AllCustomizations[i].Custom.Length -1) GUI.enabled=false;
		if(GUI.Button(new Rect(Screen.width*0.34f, height, Screen.width*0.1f, Screen.height*0.1f),">")){
			GetComponent<AudioSource>().Play();
			if(Selected[i]<AllCustomizations[i].Custom.Length-1){
				ChangeItem(i,Selected[i],Selected[i]+1);
				Selected[i]=Selected[i]+1;
			}
		}
		GUI.enabled=true;
		
		if(GUI.Button(new Rect(Screen.width*0.445f, height, Screen.height*0.1f, Screen.height*0.1f),colorPicker)){
			GetComponent<AudioSource>().Play();
			Showing = int.Parse("3" + i.ToString());
			if(Showing==34) Showing = 36;
		}
		if(i==1|| i==3){
			if(i==1 && Selected[1] < 4) GUI.enabled=false;
			if(i==3 && Selected[3] < 2) GUI.enabled=false;
			if(GUI.Button(new Rect(Screen.width*0.505f, height, Screen.height*0.1f, Screen.height*0.1f),colorPicker)){
				GetComponent<AudioSource>().Play();
				int to = 34;
				if(i==3) to = 35;
				Showing = to;
			}
			GUI.enabled=true;
		}
		GUI.Label(new Rect(Screen.width*0.135f, height, Screen.width*0.205f, Screen.height*0.1f),
			AllCustomizations[i].name + " " +(Selected[i]+1) );
		
		GUI.color = defaultButtonColor;
		
	}
	
	public virtual void ChangeItem(int i, int from, int to){ //from=what to disable, to=what to enable, i = the array nr
		AllCustomizations[i].Custom[from].gameObject.SetActive(false);
		AllCustomizations[i].Custom[to].gameObject.SetActive(true);
		
		if(i==1){ //If it is the shirt, set to corresponding normal
			CustomMats[1].SetTexture("_BumpMap",ShirtsNormal[to]);
		}
		if(i==2){ //If it is the pant, set to corresponding normal
			CustomMats[2].SetTexture("_BumpMap",PantsNormal[to]);
		}
	}
	

	
	public virtual void LoadMap(int val){
		
		if(Commercial){
			Commercial.gameObject.SendMessage("HideBanner");
		}
		
		if(Commercial){
			//Verry important to free up space in the app fro display of creatives on top of view
			Commercial.gameObject.SendMessage("DestroySmartBanner");	
		}
		
		if(val > MapTextures.Length){
			CurrentGameMode = 2;
		}
		
		SpawnMenuToMap();
		ShowLoad = true;
		UnityEngine.SceneManagement.SceneManager.LoadScene(val);
		
	}
	
	public virtual void SpawnMenuToMap(){
		
		Transform spawnpfb = Transform.Instantiate(MenuToMapPfb,transform.position,transform.rotation).transform;
		
		DontDestroyOnLoad (spawnpfb);
		
		int i= 0;
		for(; i<AllCustomizations.Length;i++){
			((MenuToMap)spawnpfb.GetComponent(typeof(MenuToMap))).ItemNamesEnabled[i] = AllCustomizations[i].Custom[Selected[i]].name;
		}
		i++;
		((MenuToMap)spawnpfb.GetComponent(typeof(MenuToMap))).ItemNamesEnabled[i]= PartsBody[ActivePartsBody].name;
		i++;
		((MenuToMap)spawnpfb.GetComponent(typeof(MenuToMap))).ItemNamesEnabled[i]= PartsSteer[ActivePartsSteer].name;
			
		((MenuToMap)spawnpfb.GetComponent(typeof(MenuToMap))).ChallengeBoard = ChallengeBoard;
		((MenuToMap)spawnpfb.GetComponent(typeof(MenuToMap))).GameMode = CurrentGameMode;
		((MenuToMap)spawnpfb.GetComponent(typeof(MenuToMap))).GUIPositions=PlayGUIPositions;
		
		((MenuToMap)spawnpfb.GetComponent(typeof(MenuToMap))).GUIColor = GUIColors[ActiveGUIColor];
		((MenuToMap)spawnpfb.GetComponent(typeof(MenuToMap))).GUISizes=PlayGUISizes;
		
		((MenuToMap)spawnpfb.GetComponent(typeof(MenuToMap))).AdsRemoved= AdsRemoved;
		
		if(Commercial){
			((MenuToMap)spawnpfb.GetComponent(typeof(MenuToMap))).Commercial=Commercial.gameObject;
		}
	}
	

	
	public virtual Color StringToColor( string val ){ //Converts a rbg string to a color
		val = val.Replace("RGBA(","");
		val = val.Replace(")","");
		string[] colVals = val.Split( new[] { "," }, StringSplitOptions.None);
		
		
		Color finale = new Color();
		for(int i=0 ; i<4 ; i++ ){
			finale[i] = float.Parse(colVals[i], CultureInfo.InvariantCulture);
		}
		
		return finale;
	}
	
	public virtual void ShowXPScreen(){
		GUI.Box(new Rect(Screen.width*-0.1f, Screen.height*-0.1f, Screen.width*1.2f, Screen.height*1.2f),"");
		
		if(ShowLevelUpTime > 0){
			GUI.enabled=false;
		}
		
		GUI.DrawTexture(new Rect(Screen.width*0.25f - (Screen.height*0.01f), Screen.height*0.49f, Screen.width*0.5f + (Screen.height*0.02f), Screen.height*0.1f),BlackText);
		GUI.DrawTexture(new Rect(Screen.width*0.25f, Screen.height*0.5f, Screen.width*0.5f, Screen.height*0.08f),greytext);
		GUI.Label(new Rect(Screen.width*0.05f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.1f),"0");
		
		int was = SkillPointsEarned*10000 + 4000 * SkillPointsEarned * SkillPointsEarned;
		int needs = (SkillPointsEarned + 1) * 10000 + 4000 * (SkillPointsEarned + 1) * (SkillPointsEarned + 1);
		
		int leftxp = needs-XPCount;
		
		needs = needs - was;
		GUI.Label(new Rect(Screen.width*0.75f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.1f),(needs).ToString("n0"));
		
		float amount = Screen.width*0.005f *  (100f/needs*(XPCount - was)); 
		if(SkillPointsEarned == 30) amount = Screen.width*0.5f;
		
		GUI.DrawTexture(new Rect(Screen.width*0.25f,Screen.height*0.5f,amount,Screen.height*0.08f),yellowtext);
		GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.5f,Screen.width*0.4f,Screen.height*0.1f),(needs-leftxp).ToString("n0"));
		
		string showxpbought = "XP Bought: "+ (AccumulatedPoints-XPCount).ToString("n0");
		if(SkillPointsEarned == 30) showxpbought = "You are now at max level!";
		
		GUI.Label(new Rect(Screen.width*0.2f ,Screen.height*0.65f,Screen.width*0.6f ,Screen.height*0.2f),showxpbought);
		GUI.Label(new Rect(Screen.width*0.2f ,Screen.height*0.15f,Screen.width*0.6f ,Screen.height*0.2f),"Level "+ (SkillPointsEarned +1));
		
		GUI.enabled=true;
		
		if(ShowLevelUpTime > 0){ //note that XPShow is just for leveling up
			float showLvlUp;
			if(ShowLevelUpTime > 0.3f){
				
				Color tmpcol = GUI.color;
				float setAlpha = (2.3f-ShowLevelUpTime)*0.5f;
				
				Color tmpGUIColor = GUI.color;
				tmpGUIColor.a = setAlpha;
				GUI.color = tmpGUIColor;
				
				showLvlUp =  0.3f + (2.3f-ShowLevelUpTime)*0.1f;
				
				GUI.DrawTexture(new Rect(Screen.width*0.5f - Screen.width*showLvlUp*0.5f,Screen.height*0.5f - Screen.width*showLvlUp*0.5f,Screen.width*showLvlUp,Screen.width*showLvlUp ),LevelUpIcon);
				
				GUI.color = tmpcol;
				return;
			}else{
				showLvlUp =0.5f;
				GUI.DrawTexture(new Rect(Screen.width*0.5f - Screen.width*showLvlUp*0.5f,Screen.height*0.5f - Screen.width*showLvlUp*0.5f,Screen.width*showLvlUp,Screen.width*showLvlUp ),LevelUpIcon);
			}
		}
		
	}

	public virtual void IAPStore(){
		float height = 0.7f;
		
		GUI.Box(new Rect(Screen.width*0.1f, Screen.height*0.15f, Screen.width*0.8f , Screen.height*height),"");
		GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.16f, Screen.width*0.8f , Screen.height*0.1f),IAPStoreTitle);
		
		if(BuyingIAP) GUI.enabled = false;
		if(GUI.Button(new Rect(Screen.width*0.9f - Screen.height*0.1f, Screen.height*0.16f, Screen.height*0.09f, Screen.height*0.09f),"X"))
		{
			ShowIAPStore = false;
			IAPStoreTitle = "In App Purchases";
		}
		
		int MaxXP = 3900000;
		int RemainXP = MaxXP-AccumulatedPoints;
		
		float div = 1f/120f;
		
		if(RemainXP == 0) GUI.enabled=false;
		if(GUI.Button(new Rect(Screen.width*0.1f + Screen.width*div*1,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.45f),""))
		{
			BuyingIAP=true;
			GameObject.Find("IAP").SendMessage("BuyXPSmall");
		}
		GUI.enabled=true;
		
		if(RemainXP <= 200000) GUI.enabled=false;
		if(GUI.Button(new Rect(Screen.width*0.25f + Screen.width*div*2,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.45f),""))
		{
			BuyingIAP=true;
			GameObject.Find("IAP").SendMessage("BuyXPMedium");
		}
		GUI.enabled=true;
		
		if(RemainXP <= 450000) GUI.enabled=false;
		if(GUI.Button(new Rect(Screen.width*0.40f + Screen.width*div*3,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.45f),""))
		{
			BuyingIAP=true;
			GameObject.Find("IAP").SendMessage("BuyXPBig");
		}
		GUI.enabled=true;
		
		
		if(RemainXP <= 1000000) GUI.enabled=false;
		if(GUI.Button(new Rect(Screen.width*0.55f + Screen.width*div*4,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.45f),""))
		{
			BuyingIAP=true;
			GameObject.Find("IAP").SendMessage("BuyXPMax");
		}
		GUI.enabled=true;
		
		if(AdsRemoved) GUI.enabled=false;
		if(GUI.Button(new Rect(Screen.width*0.7f + Screen.width*div*5,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.45f),""))
		{
			BuyingIAP=true;
			GameObject.Find("IAP").SendMessage("BuyNoAds");
		}
		GUI.enabled=true;
		
		GUI.skin.label.fontSize = Mathf.RoundToInt(Screen.width* 0.022f);
		
		GUI.Label(new Rect(Screen.width*0.1f + Screen.width*div*1,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.15f),"200.000 XP");
		GUI.Label(new Rect(Screen.width*0.25f + Screen.width*div*2,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.15f),"450.000 XP");
		GUI.Label(new Rect(Screen.width*0.40f + Screen.width*div*3,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.15f),"1.000.000 XP");
		GUI.Label(new Rect(Screen.width*0.55f + Screen.width*div*4,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.15f),"Instant Max Level");
		GUI.Label(new Rect(Screen.width*0.7f + Screen.width*div*5,Screen.height*0.3f,Screen.width*0.15f,Screen.height*0.15f),"No Ads + Double XP");
		
		
		GUI.Label(new Rect(Screen.width*0.1f + Screen.width*div*1,Screen.height*0.67f,Screen.width*0.15f,Screen.height*0.1f),IAPPrices[0]);
		GUI.Label(new Rect(Screen.width*0.25f + Screen.width*div*2,Screen.height*0.67f,Screen.width*0.15f,Screen.height*0.1f),IAPPrices[1]);
		GUI.Label(new Rect(Screen.width*0.40f + Screen.width*div*3,Screen.height*0.67f,Screen.width*0.15f,Screen.height*0.1f),IAPPrices[2]);
		GUI.Label(new Rect(Screen.width*0.55f + Screen.width*div*4,Screen.height*0.67f,Screen.width*0.15f,Screen.height*0.1f),IAPPrices[3]);
		GUI.Label(new Rect(Screen.width*0.7f + Screen.width*div*5,Screen.height*0.67f,Screen.width*0.15f,Screen.height*0.1f),IAPPrices[4]);
		
		GUI.Label(new Rect(Screen.width*0.1f + Screen.width*div*1 + Screen.width*0.01f,Screen.height*0.545f - Screen.width*0.065f ,Screen.width*0.13f,Screen.width*0.13f),IAPIcons[0]);
		GUI.Label(new Rect(Screen.width*0.25f + Screen.width*div*2 + Screen.width*0.01f,Screen.height*0.545f - Screen.width*0.065f ,Screen.width*0.13f,Screen.width*0.13f),IAPIcons[1]);
		GUI.Label(new Rect(Screen.width*0.40f + Screen.width*div*3 + Screen.width*0.01f,Screen.height*0.545f - Screen.width*0.065f ,Screen.width*0.13f,Screen.width*0.13f),IAPIcons[2]);
		GUI.Label(new Rect(Screen.width*0.55f + Screen.width*div*4 + Screen.width*0.01f,Screen.height*0.545f - Screen.width*0.065f ,Screen.width*0.13f,Screen.width*0.13f),IAPIcons[3]);
		GUI.Label(new Rect(Screen.width*0.7f + Screen.width*div*5 + Screen.width*0.01f,Screen.height*0.545f - Screen.width*0.065f ,Screen.width*0.13f,Screen.width*0.13f),IAPIcons[4]);
		
		GUI.enabled=true;
		
		if(BuyingIAP){
			string dispThis = "Buying IAP. Please wait...";
			if(IAPFailed)dispThis = "IAP Failed. Try again.";
			
			Color tmpcol = GUI.color;
			GUI.color = Color.black;
			GUI.Label(new Rect(Screen.width*0.1f + 3, Screen.height*0.45f + 3, Screen.width*0.8f , Screen.height*0.2f),dispThis);
			GUI.color = tmpcol;
			GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.45f, Screen.width*0.8f , Screen.height*0.2f),dispThis);
			
		}
		
	}
}
