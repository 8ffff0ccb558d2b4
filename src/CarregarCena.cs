/*
 * On enable, loads the scene named nome, or by build index indice when nome is empty.
 */
using UnityEngine;

public class CarregarCena : MonoBehaviour
{
public string nome = string.Empty;
public int indice;

public virtual void OnEnable ()
{
	if(nome != string.Empty)
	{
		Application.LoadLevel(nome);
	}
	else
	{
		Application.LoadLevel(indice);
	}
	enabled = false;
}
}
