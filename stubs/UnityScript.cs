// Stand-in for UnityScript's runtime list, UnityScript.Lang.Array: a small replacement with the
// members that src/ calls (Jogo.Embaralhar), written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
public class Array
{
	readonly List<object> itens;

	public Array(IEnumerable itens) { this.itens = new List<object>(); foreach (var i in itens) this.itens.Add(i); }

	public void RemoveAt(int indice) => itens.RemoveAt(indice);

	/// <summary>A plain array of the given element type.</summary>
	public System.Array ToBuiltin(Type tipo)
	{
		var a = System.Array.CreateInstance(tipo, itens.Count);
		for (int i = 0; i < itens.Count; i++) a.SetValue(itens[i], i);
		return a;
	}
}
}
