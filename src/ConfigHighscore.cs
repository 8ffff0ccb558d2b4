/*
 * On enable, copies pontos.valor, truncated to int, into top.totalScore and enables top.
 */
using UnityEngine;

public class ConfigHighscore : MonoBehaviour
{
public Highscore top;
public Contador pontos;

public virtual void OnEnable ()
{
top.totalScore = (int)pontos.valor;
top.enabled = true;
enabled = false;
}

}
