/*
 * On enable, sets each GameObject in objs active or inactive per ey, through its children too when
 * childs is set, then disables itself.
 */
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
		for (int i = 0; i < objs.Length; i++)
		{
			if (childs)
			{
				objs[i].SetActiveRecursively(ey);
			}
			else
			{
				objs[i].SetActive(ey);
			}
		}
		enabled = false;
	}

	public virtual void Main()
	{
	}
}
