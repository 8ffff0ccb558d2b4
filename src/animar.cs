/*
 * On enable, cross-fades the animation to the clip named anima, then disables itself.
 */
using System;
using UnityEngine;

[Serializable]
public class animar : MonoBehaviour
{
	public string anima;

	public animar()
	{
		anima = "Andar";
	}

	public virtual void OnEnable()
	{
		animation.CrossFade(anima);
		enabled = false;
	}

	public virtual void Main()
	{
	}
}
