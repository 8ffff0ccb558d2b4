/*
 * On each enable, also in the editor, sets the renderer of each GameObject tagged nome to ativar.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class AtivarPorTAG : MonoBehaviour
{
public string nome;
public bool ativar;
public GameObject[] gos;

public virtual void OnEnable ()
{
	gos = GameObject.FindGameObjectsWithTag(nome);
	foreach (GameObject go in gos)
	{
		go.renderer.enabled = ativar;
	}
}
}
