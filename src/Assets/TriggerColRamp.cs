using UnityEngine;
using System.Collections.Generic;

//Added to the ramp being placed in the custom-map editor: tells the editor whether the place is free of other ramps

[System.Serializable]
public class TriggerColRamp: MonoBehaviour
{
	List<Collider> Touching = new List<Collider>();
	
	public virtual void  Start ()
	{
		transform.root.SendMessage("RampSet", true, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void  OnTriggerEnter ( Collider col  )
	{
		if (!col.transform.root.gameObject.tag.Equals("Ramps") || col.transform.root == transform.root) return;
		Touching.Add(col);
		transform.root.SendMessage("RampSet", false, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void  OnTriggerExit ( Collider col  )
	{
		if (!Touching.Remove(col)) return;
		if (Touching.Count == 0) {
			transform.root.SendMessage("RampSet", true, SendMessageOptions.DontRequireReceiver);
		}
	}
}
