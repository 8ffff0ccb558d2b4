/*
 * A left click anywhere starts a timer, and after tempo seconds the listed Behaviours are set to
 * ativar. ready blocks new clicks until then and is restored afterwards. Without permanente, the
 * component also disables itself.
 */
using UnityEngine;
using System.Collections;

public class LigarAoPressionar : MonoBehaviour
{
public Component[] componentes;
public bool ativar = true;
public bool permanente;

public float tempo = 2;
public bool ready = true;

public virtual void Update ()
{
if(ready && Input.GetMouseButtonDown(0))
{
StartCoroutine(Fazer());
ready = false;
}
}

public virtual IEnumerator Fazer ()
{
	yield return new WaitForSeconds(tempo);
	for (int i = 0; i<componentes.Length; i++)
	{
		var comp = componentes[i] as Behaviour;
		comp.enabled = ativar;
		if(i==componentes.Length-1)
		{
			if(!permanente)
			{
				ready = true;
				enabled = false;
			}
			else
			{
				ready = true;
			}
		}
	}
}
}
