using UnityEngine;
using System;

[Serializable]
public class tmpfornow
{
	public string name;
	public Transform[] Custom;

	public tmpfornow()
	{
		Custom = new Transform[2];
	}
}
