using UnityEngine;

//On each S-C-O-O-T spot: its five tricks, each as three lines of trick names ("" where a line is unused)

[System.Serializable]
public class SKATEScript : MonoBehaviour
{
    /// <summary>
    /// Inner arrays start null; each must be assigned before indexing.
    /// </summary>
    public string[][] AllTricks = new string[5][];
}
