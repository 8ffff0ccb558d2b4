/*
 * When the mouse enters this object's collider while enabled, sets each listed Behaviour to
 * ativar.
 */
using UnityEngine;

public class LigarAoMouseIn : MonoBehaviour
{
public Component[] componentes;
public bool ativar = true;

public virtual void OnMouseEnter ()
{
	if(enabled)
	{
		LigarComponentes();
	}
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
