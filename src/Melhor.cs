/*
 * Serializable record pairing a name and an id with a float recorde value.
 */
using System;

[Serializable]
public class Melhor
{
	public string nome;

	public float recorde;

	public int id;
}
