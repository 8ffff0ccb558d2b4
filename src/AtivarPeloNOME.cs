/*
 * On each enable, finds the GameObject named nome and sets its renderer to ativar.
 */
using UnityEngine;

public class AtivarPeloNOME : MonoBehaviour
{
public string nome;
public bool ativar;
public GameObject gos;

public virtual void OnEnable ()
{
	gos = GameObject.Find(nome);
	if (gos)
	{
		gos.renderer.enabled = ativar;
	}
}
}
