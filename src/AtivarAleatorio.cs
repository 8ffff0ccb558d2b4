/*
 * Each enable picks one random GameObject from atual, sets its active flag to ativar, then
 * disables itself. With naoRepetir, the picked object is removed from atual, so later enables
 * choose among the rest. Once atual is empty, the next enable refills it from objetos.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AtivarAleatorio : MonoBehaviour
{
public string nome;
public GameObject[] objetos;
public bool ativar = true;
public bool naoRepetir;

private GameObject[] atual;

public virtual void Awake()
{
if(objetos.Length > 0)
{
	atual = objetos;
}
else
{
	enabled = false;
}
}

public virtual void OnEnable()
{
if(atual.Length>0)
{
var sortear = UnityEngine.Random.Range(0,atual.Length);
if(atual[sortear])
{
atual[sortear].active = ativar;
}
if(naoRepetir)
{
var lista = new List<GameObject>();
for(int i = 0; i < atual.Length;i++)
{
GameObject go = atual[i];
if(go != atual[sortear])
{
lista.Add(go);
}
if(i == atual.Length-1)
{
atual = lista.ToArray();
enabled = false;
}
}
}
else
{
enabled = false;
}
}
else
{
if(objetos.Length>0)
{
atual = objetos;
}
enabled = false;
}
}
}
