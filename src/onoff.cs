using System;
using UnityEngine;

[Serializable]
public class onoff : MonoBehaviour
{
	public string nome;

	public bool ey;

	public GameObject[] objs;

	public bool childs;

	public onoff()
	{
		ey = true;
		childs = true;
	}

	public virtual void OnEnable()
	{
		int i = 0;
		GameObject[] array = objs;
		for (int length = array.Length; i < length; i++)
		{
			if (childs)
			{
				// With childs set, each object and all its children are switched; otherwise only
				// the object itself is switched.
				array[i].SetActiveRecursively(ey);
			}
			else
			{
				array[i].SetActive(ey);
			}
		}
		enabled = false;
	}

	public virtual void Main()
	{
	}
}
