/*
 * Holds counter state for AddConta and ConfigHighscore; Awake saves the starting valor, truncated
 * to int, in original.
 */
using UnityEngine;

public class Contador : MonoBehaviour
{
public string nome;
public static int placar;
public float valor;
public float limite;
public bool loop = true;
public int original;
public Behaviour ligar;

public virtual void Awake ()
{
	original = (int)valor;
}

}
