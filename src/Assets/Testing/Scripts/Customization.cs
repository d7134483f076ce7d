/*
 * Serializable named holder of transforms; the constructor preallocates two slots that start out
 * null.
 */
using UnityEngine;
using System;

[Serializable]
public class Customization
{
	public string name;
	public Transform[] Custom;

	public Customization()
	{
		Custom = new Transform[2];
	}
}
