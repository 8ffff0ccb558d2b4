/*
 * Shakes the object by rotating it at intensidade degrees per second one way and then back, twice,
 * for intervalo seconds each. Acontecer steps the subcena state, and Update reads it. After the
 * cycle it stops, or repeats when loop is set, and on disable it restores the rotation saved at
 * enable if resetarApos is set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Tremelicar : MonoBehaviour
{
	public Vector3 intensidade;

	public bool loop;

	public float intervalo;

	public bool resetarApos;

	private int subcena;

	private Vector3 original;

	public Tremelicar()
	{
		intervalo = 0.2f;
		resetarApos = true;
	}

	public virtual void OnEnable()
	{
		subcena = 0;
		original = transform.eulerAngles;
	}

	public virtual IEnumerator Acontecer()
	{
		subcena = 1;
		yield return new WaitForSeconds(intervalo);
		subcena = 2;
		yield return new WaitForSeconds(intervalo);
		subcena = 1;
		yield return new WaitForSeconds(intervalo);
		subcena = 2;
		yield return new WaitForSeconds(intervalo);
		subcena = 3;
	}

	public virtual void Update()
	{
		if (subcena == 1)
		{
			transform.Rotate(intensidade * Time.deltaTime);
		}
		else if (subcena == 2)
		{
			transform.Rotate(-intensidade * Time.deltaTime);
		}
		else if (subcena == 0)
		{
			// States 0 and 3 start Acontecer, which sets subcena to 1 at once, so Update starts
			// only one run per cycle.
			StartCoroutine(Acontecer());
		}
		else if (!loop)
		{
			enabled = false;
		}
		else
		{
			StartCoroutine(Acontecer());
		}
	}

	public virtual void OnDisable()
	{
		if (resetarApos)
		{
			transform.eulerAngles = original;
		}
	}

	public virtual void Main()
	{
	}
}
