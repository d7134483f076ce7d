/*
 * When the active scene is not build index 0, the coping spawns a tranny prefab taken from the
 * MenuToMap clone, one frame after Start. The prefab's box collider is widened to the coping's
 * collider width and it is given the coping's parent. Trigger contacts pass the player's root
 * PlayerScript into a vert slide, vert air or a stopped slide.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

//Object to Spawn on coping, spawns "tranny" with correct length

[System.Serializable]
public class CopingScript : MonoBehaviour {

public bool AmICorner = false;
public float CornerAngle = 0f;

public virtual IEnumerator Start(){

if(SceneManager.GetActiveScene().buildIndex==0){
yield break;}

		yield return null;
        Vector3 SpawnPos = transform.position;
        // With the coping at the origin facing +z, the spawn point is (0, 3, -1).
        SpawnPos += transform.forward*-1f;
        SpawnPos.y += 3f;

        
        Transform Ptranny = Instantiate(((MenuToMap)GameObject.Find("MenuToMapPfb(Clone)").GetComponent(typeof(MenuToMap))).TrannyPfb, SpawnPos, transform.rotation).transform;

        
        float x = ((BoxCollider)GetComponent(typeof(BoxCollider))).size.x;
        Vector3 settrans = ((BoxCollider)Ptranny.GetComponent(typeof(BoxCollider))).size;
        settrans.x = x;
        ((BoxCollider)Ptranny.GetComponent(typeof(BoxCollider))).size = settrans;

        Ptranny.parent = transform.parent;
}


	public virtual void OnTriggerEnter(Collider col) {

		// A point one unit behind the player root must be above the coping to slide; otherwise the
		// player goes to vert air.
		if((col.transform.root.position+col.transform.root.forward*-1).y>transform.position.y){
// A slide starts only if more than one second has passed since LastTranny.
if(((PlayerScript)col.transform.root.GetComponent(typeof(PlayerScript))).LastTranny + 1f < Time.time){
		((PlayerScript)col.transform.root.GetComponent(typeof(PlayerScript))).VertSlide(transform,false,0f);}}else{((PlayerScript)col.transform.root.GetComponent(typeof(PlayerScript))).VertAir(transform);}
}
		

	public virtual void OnTriggerExit(Collider col) {

		
		((PlayerScript)col.transform.root.GetComponent(typeof(PlayerScript))).StopSlide(transform);
	}

}
