/*
 * When this component is disabled, sets each listed Behaviour, and the EncontrarObjeto component
 * if found, to ativar.
 */
using UnityEngine;

public class LigarAoDesativar : MonoBehaviour
{
public Component[] componentes;
public bool ativar = true;
public EncontrarObjeto encontrar;

public virtual void OnDisable ()
{
	for (int i = 0; i<componentes.Length; i++)
	{
		Behaviour aux = (Behaviour)componentes[i];
		aux.enabled = ativar;
	}
	if(encontrar && encontrar.componente)
	{
		encontrar.componente.enabled = ativar;
	}
}
}
