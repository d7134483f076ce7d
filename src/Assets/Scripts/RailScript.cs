using UnityEngine;

//On a rail or ledge: the rider grinds it while on it

[System.Serializable]
public class RailScript : MonoBehaviour {

public float RailWidth = 0.05f;
public bool RightOnly = false;

	public virtual void OnTriggerEnter(Collider col) {
		PlayerScript player = (PlayerScript)col.transform.root.GetComponent(typeof(PlayerScript));
		if(player){
			player.Slide(transform, RailWidth, RightOnly);}
	}

	public virtual void OnTriggerExit(Collider col) {
		PlayerScript player = (PlayerScript)col.transform.root.GetComponent(typeof(PlayerScript));
		if(player){
			player.StopSlide(transform);}
	}

}
