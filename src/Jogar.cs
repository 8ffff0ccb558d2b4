/*
 * On enable, copies modo into jogo, calls jogo.Jogar once, then disables itself.
 */
using System;
using UnityEngine;

[Serializable]
public class Jogar : MonoBehaviour
{
	public int modo;

	public Jogo jogo;

	public virtual void OnEnable()
	{
		jogo.modo = modo;
		jogo.Jogar();
		enabled = false;
	}

	public virtual void Main()
	{
	}
}
