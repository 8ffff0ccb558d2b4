/*
 * Clicking this object sets each listed Behaviour to ativar. Without permanente, the click also
 * turns this component off, so later clicks are ignored. With temp 1, enabling instead replaces
 * the list with this object's Estado component.
 */
using UnityEngine;
using System.Collections.Generic;

public class LigarAoClicar : MonoBehaviour
{
public string nome;
public Component[] componentes;
public bool ativar = true;
public bool permanente = true;
public int temp;

public virtual void OnEnable ()
{
if ( temp == 1)
{
var c = new List<Component>();
c.Add(gameObject.GetComponent("Estado"));
componentes = c.ToArray();
temp = 0;
enabled = false;
}
}

public virtual void LigarComponentes ()
{
	for (int i = 0; i<componentes.Length; i++)
	{
		Behaviour aux = (Behaviour)componentes[i];
		aux.enabled = ativar;
		if(i==componentes.Length-1)
		{
			if(!permanente)
			{
				enabled = false;
			}
		}
	}
}

public virtual void OnMouseDown()
{
	if(enabled)
	{
		LigarComponentes();
	}
}
}
