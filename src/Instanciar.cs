/*
 * Spawns copies of objeto, which Start takes from encontrar when that is set. A negative intervalo
 * spawns one copy at once, parented to follow if set, and stops. Otherwise the timer counts up
 * each frame; once it reaches intervalo, a copy spawns at follow or at this object. This repeats
 * only when loop is set.
 */
using UnityEngine;

public class Instanciar : MonoBehaviour
{
public GameObject objeto;
public EncontrarObjeto encontrar;
public Transform follow;
public float intervalo = -1;
public float cronometro;
public bool loop;

public virtual void Start ()
{
if(encontrar)
objeto =encontrar.objeto;
}

public virtual void Update ()
{
Fazer();
}

public virtual void Fazer ()
{
GameObject go;
if (intervalo < 0)
{
	if (follow)
	{
		go = (GameObject)Instantiate(objeto);
		go.transform.parent = follow;
		go.transform.position = follow.transform.position;
	}
	else
	{
		go = (GameObject)Instantiate(objeto,transform.position ,transform.rotation);
	}
	enabled = false;
}
else if (cronometro < intervalo)
{
	cronometro +=Time.deltaTime;
}
else if (cronometro >= intervalo)
{
	if (follow)
	{
		Instantiate(objeto, follow.transform.position ,follow.transform.rotation);
	}
	else
	{
		Instantiate(objeto,transform.position ,transform.rotation);
	}
	cronometro = 0; // zera o cronometro
	if(!loop)
	{
		enabled = false;
	}
}
}
}
