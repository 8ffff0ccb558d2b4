/*
 * When the mouse leaves this object's collider, sets each listed Behaviour to ativar; there is no
 * enabled check.
 */
using UnityEngine;

public class LigarAoMouseOut : MonoBehaviour
{
public Component[] componentes;
public bool ativar = true;

public virtual void OnMouseExit ()
{
	LigarComponentes();
}

public virtual void LigarComponentes ()
{
	for (int i = 0; i<componentes.Length; i++)
	{
		Behaviour aux = (Behaviour)componentes[i];
		aux.enabled = ativar;
	}
}

}
