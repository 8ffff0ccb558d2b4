/*
 * Holds background and effect volumes, both starting at 1; its Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Settings : MonoBehaviour
{
	public float volumeSFX;

	public float volumeBG;

	public Settings()
	{
		volumeSFX = 1f;
		volumeBG = 1f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
