/*
 * On each enable, waits tempo seconds and destroys every component in componentes. After another
 * 0.1 s it disables itself.
 */
using UnityEngine;
using System.Collections;

public class DestruirComponente : MonoBehaviour
{
public Component[] componentes;
public float tempo;

public virtual void OnEnable ()
{
	StartCoroutine(Fazer());
}

public virtual IEnumerator Fazer ()
{
	yield return new WaitForSeconds(tempo);
	for(int i = 0; i<componentes.Length;i++)
	{
		Destroy(componentes[i]);
	}
	yield return new WaitForSeconds(0.1f);
	enabled = false;
}
}
