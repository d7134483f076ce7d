using UnityEngine;

//On the tranny that CopingScript spawns behind a coping: carries the rider over to the other side

[System.Serializable]
public class TrannyScript : MonoBehaviour {

	public virtual void OnTriggerEnter(Collider col) {
		PlayerScript player = (PlayerScript)col.transform.root.GetComponent(typeof(PlayerScript));
		if(player){
			player.StartTranny(transform);}
	}

}
