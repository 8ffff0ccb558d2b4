/*
 * Finds a target GameObject by nome, or by tag when nome is empty, retrying every frame until the
 * target exists. When comp is not "0", it also retries until the target carries that component.
 * Once the search is done, an enable shows, hides or destroys the target's children or the target
 * itself, per onOff. It also enables, disables or destroys the found component, per ligar, then
 * disables itself. Instanciar and the Ligar scripts read objeto and componente from here.
 */
using System;
using UnityEngine;
using System.Collections;

public class EncontrarObjeto : MonoBehaviour
{
/// <summary>
/// Set makes this 1 while searching and -1 when done; with no search it stays 0.
/// </summary>
private int run = 0;
public string nome;
public string tagui;
public String comp = "0";
public GameObject objeto;
public Behaviour componente;
public String info = "0=nada; 1=Ativar; 2=Desativar;";
public int onOff;
public int ligar;

public virtual void Awake ()
{
if(!objeto)
{
	if(nome == string.Empty && tagui != string.Empty)
	{
		StartCoroutine(Set(true));
	}
	else if(nome != string.Empty)
	{
		StartCoroutine(Set(false));
	}
}
else
{
enabled = false;
}
}

public virtual IEnumerator Set (bool tague )
{
	run = 1;
	while(run != -1)
	{
		if(!tague)
		{
			objeto= GameObject.Find(nome);
			if(objeto)
			{
				if(comp != "0")
				{
				componente = (Behaviour)objeto.GetComponent(comp);
				if(componente)
				{
				run = -1;
				}
				}
				else
				{
				run = -1;
				}
			}
		}
		else
		{
			objeto = GameObject.FindWithTag(tagui);
			if(objeto)
			{
				if(comp != "0")
				{
				componente = (Behaviour)objeto.GetComponent(comp);
				if(componente)
				{
				run = -1;
				}
				}
				else
				{
				run = -1;
				}
			}
		}
		yield return null;
	}
	// An enable that came while the search ran acts now.
	if(enabled)
		OnEnable();
}

public virtual void OnEnable()
{
	// While the search runs, the action waits for Set to find everything.
	if(run == 1)
		return;
	if(onOff == 1)
	{
		// Iterating a Transform visits only its direct children, not the object itself.
		foreach(Transform t in objeto.transform)
		{
			t.gameObject.SetActive(true);
		}
	}
	else if(onOff == 2)
	{
		foreach(Transform t in objeto.transform)
		{
			t.gameObject.SetActive(false);
		}
	}
	else if(onOff == 3)
	{
		Destroy(objeto);
	}

	if(ligar == 1)
	{
		componente.enabled = true;
	}
	else if(ligar == 2)
	{
		componente.enabled = false;
	}
	else if(ligar == 3)
	{
		Destroy(componente);
	}
	enabled = false;
}
}
