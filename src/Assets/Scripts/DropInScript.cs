/*
 * Logs each trigger entry, then turns the entering object's root transform so its forward faces
 * straight down.
 */
using UnityEngine;
using System;

[Serializable]
public class DropInScript : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider col)
    {
        Debug.Log("Collided");
        Transform colTrans = col.transform.root;
        // The world-forward up hint keeps the root's top pointing toward world forward.
        colTrans.LookAt(colTrans.position + Vector3.up * -10, colTrans.position + Vector3.forward * 10);
    }

    public virtual void Update()
    {
    }

}
