using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches one random component per enable, optionally never the same one twice.
/// </summary>
public class LigarAleatorio : MonoBehaviour
{
public string nome;
public Behaviour[] componentes;
public bool ativar = true;
public bool naoRepetir;
public Behaviour[] atual;

public virtual void Awake()
{
if(componentes.Length > 0)
{
	// Copied, so removing entries from atual leaves componentes untouched.
	var comp = new List<Behaviour>(componentes);	// atribuição corrente das lista de componentes
	atual = comp.ToArray(); // transformando para "array"
}
else
{
	enabled = false;
}
}

public virtual void OnEnable()
{
if(atual.Length>0) // se seu lenght for maior que ZERO
{
var sortear = UnityEngine.Random.Range(0,atual.Length); // sortear indice do componente
// A destroyed entry stops the round without removing it, so it can be drawn again.
if(atual[sortear]) // se existir aquele indice, ligar/desligar
{
atual[sortear].enabled = ativar; // desativa se ativar for false
}
else
{
enabled = false; // desativa por segurança
return; // retorna por segurança
}

if(naoRepetir) // se não repetir
{
var lista = new List<Behaviour>(); // criar um array intermediário
for(int i = 0; i < atual.Length;i++)
{
Behaviour go = atual[i]; // go recebe os componentes que temos
// Removes every copy of the drawn component, duplicates included.
if(go != atual[sortear]) //agora verificamos se esse componente é diferente do que sorteamos lá em cima.
{
lista.Add(go); // push
}
if(i == atual.Length-1) // se está no fim
{
atual = lista.ToArray(); // converte o "array intermediário" para componentes do GO
enabled = false; // desata o script
}
}
}
else // caso possa repetir
{
enabled = false; // desata
}
}
else // caso a lista seja zero desde o início
{
enabled = false;
}
}
}
