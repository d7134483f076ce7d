/*
 * Rebuilds a saved custom park from PlayerPrefs keys named "Park" plus its number: surface, park,
 * skybox, light, ramp material, start point, then each ramp. It also places a newly picked ramp
 * where the editor's view meets the ground.
 */
using UnityEngine;

//The editing part of the custom-map editor: loading a saved park for editing and picking a new ramp to place

public partial class CreateCostumMapScript
{
	public virtual void  LoadParkForEdit ( int val  )
	{
		IDPark = val;
		string PrefId = "Park" + val.ToString();
		
		// Stored numbers are one higher than the indexes, so a missing key, which PlayerPrefs
		// reads as 0, gives -1.
		CurrentSur = PlayerPrefs.GetInt(PrefId + "Sur") - 1;
		CurrentPark = PlayerPrefs.GetInt(PrefId + "Park") - 1;
		int[] kinds = PlayerPrefsX.GetIntArray(PrefId + "Kinds");
		Vector3[] poss = PlayerPrefsX.GetVector3Array(PrefId + "Positions");
		Vector3[] euls = PlayerPrefsX.GetVector3Array(PrefId + "EulerAngles");
		ParkInside = PlayerPrefsX.GetBool(PrefId + "Inside");
		
		DeleteAndSpawnPark(CurrentPark, ParkInside);
		DeleteAndSpawnTerrain(CurrentSur);
		ChangeSkybox(CurrentSur);
		ChangeLightColor(CurrentSur);
		CurrentRampMat = PlayerPrefs.GetInt(PrefId + "RampMat");
		ChangeRampMat(CurrentRampMat);
		
		Vector3 posss = PlayerPrefsX.GetVector3(PrefId + "SpawnPos");
		Vector3 euls2 = PlayerPrefsX.GetVector3(PrefId + "SpawnEul");
		if (posss == Vector3.zero) {
			posss = new Vector3 (300, 1, 300);
			euls2 = new Vector3 (0, 180, 0);
		}
		Instantiate(StartPosObj, posss, Quaternion.identity).transform.eulerAngles = euls2;
		
		// Kinds, Positions and EulerAngles are read with one counter, so they must have been saved
		// with equal lengths.
		for (int i = 0; i < kinds.Length; i++) {
			Instantiate(Ramps[kinds[i]], poss[i], Quaternion.identity).transform.eulerAngles = euls[i];
		}
	}
	
	public virtual void  DeleteAndSpawnRamp ( int val  )
	{
		DeleteRamp();
		
		Vector3 pos = transform.position;
		// Looking down, the point follows the view to height 0: from y = 10 with forward.y = -0.5
		// it moves 20 units. Otherwise only y drops to 0.
		if (transform.forward.y < 0) pos += transform.forward * (pos.y / -transform.forward.y);
		pos.y = 0;
		
		AcceptedPlace = true;
		ReselectRamp(Instantiate(Ramps[val], pos, Quaternion.identity));
	}
}
