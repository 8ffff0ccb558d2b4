/*
 * On enable, collects the Transformar components on this object and its children into trans. It
 * then logs each one's nome from a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class EDITORTransformar : MonoBehaviour
{
public Transformar[] trans;

public virtual void OnEnable ()
{
	StartCoroutine(Fazer());
}

public virtual IEnumerator Fazer ()
{
var arr = new List<Transformar>(gameObject.GetComponentsInChildren<Transformar>());
trans = arr.ToArray();
arr = new List<Transformar>();
foreach(Transformar t in trans)
{
	Debug.Log(t.nome);
	for(int i=0; i<trans.Length;i++)
	{
		if(t!=trans[i])
		{
			arr.Add(t);
		}
		if(i == trans.Length-1)
		{
			arr = new List<Transformar>();
			// One frame passes per logged entry, so five components take five frames.
			yield return null;
		}
	}
}
}
}
