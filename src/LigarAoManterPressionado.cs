/*
 * While the mouse is over this object with the left button held, sets the listed Behaviours to
 * ativar, then waits delay seconds. After the wait, permanente re-arms it; otherwise the component
 * disables itself. ready blocks repeats during the wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LigarAoManterPressionado : MonoBehaviour
{
public string nome;
public EncontrarObjeto encontrar;
public Component[] componentes;
public bool ativar = true;
public bool permanente;
public bool ready = true;
public float delay;

public virtual void OnEnable ()
{
ready = true;
}

public virtual void Start ()
{
// This replaces componentes with the single component found by encontrar, as it stands when Start
// runs.
if(encontrar)
{
var c = new List<Component>();
c.Add(encontrar.componente);
componentes = c.ToArray();
}
}

public virtual void OnMouseOver()
{
	if(enabled && ready)
	{
		if(Input.GetMouseButton(0))
		{
			ready = false;
			StartCoroutine(Fazer());
		}
	}
}

public virtual IEnumerator Fazer ()
{
	for (int i = 0; i<componentes.Length; i++)
	{
		var comp = componentes[i] as Behaviour;
		comp.enabled = ativar;
		if(i==componentes.Length-1)
		{
			yield return new WaitForSeconds(delay);
			if(!permanente)
			{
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
