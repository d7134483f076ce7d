using UnityEngine;

//On "SKATE-Parent" in a map: the spots of the S-C-O-O-T game mode, in the order they are played

[System.Serializable]
public class SkateParentScript : MonoBehaviour
{
    /// <summary>
    /// Starts with four null slots; the Inspector's list replaces it.
    /// </summary>
    public Transform[] SkateSpots = new Transform[4];
}
