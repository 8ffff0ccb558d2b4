/*
 * On enable, waits through WaitForSeconds(0), then copies only the z of size into box, keeping its
 * x and y, before disabling itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SetBoxCollider : MonoBehaviour
{
	public BoxCollider box;

	public Vector3 size;

	public bool ok;

	public virtual void OnEnable()
	{
		StartCoroutine(Esperar());
	}

	public virtual IEnumerator Esperar()
	{
		yield return new WaitForSeconds(0f);
		Vector3 tamanho = box.size;
		tamanho.z = size.z;
		box.size = tamanho;
		enabled = false;
	}

	public virtual void Main()
	{
	}
}
