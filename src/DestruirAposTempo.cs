/*
 * Starting from each enable, waits tempo seconds, then destroys the GameObject, or deactivates it
 * and its children when destroi is false.
 */
using UnityEngine;
using System.Collections;

public class DestruirAposTempo : MonoBehaviour
{
public float tempo = 2;
public bool destroi = true;
private int doIt;

public virtual void OnEnable ()
{
	doIt = 0;
}

public virtual void Update ()
{
// doIt makes the coroutine start only once per enable.
if(doIt == 0)
	{
		StartCoroutine(Fazer());
		doIt = 1;
	}
}

public virtual IEnumerator Fazer ()
{
	yield return new WaitForSeconds(tempo);
	if(destroi)
	{
	Destroy(gameObject);
	}
	else
	{
	gameObject.SetActiveRecursively(false);
	}
	enabled = false;
}
}
