using UnityEngine;

//A ramp category of the custom-map editor: its ramps and their pictures

[System.Serializable]
public class RampCats
{
	public GameObject[] RampsInCat;
	public Texture2D[] PicsInCat;
}
