/*
 * When enabled, reports its id to jogo.Corrigir and then switches itself off, so each enable
 * triggers exactly one report.
 */
using System;
using UnityEngine;

[Serializable]
public class Estado : MonoBehaviour
{
	public int recorde;

	public MudarCorDoMaterial resetCor;

	public string nome;

	public string capital;

	public int id;

	public MudarCorDoMaterial mudarCor;

	public LigarAoClicar click;

	public Jogo jogo;

	public virtual void OnEnable()
	{
		jogo.Corrigir(id);
		enabled = false;
	}

	public virtual void Main()
	{
	}
}
