/*
 * On enable, sets the anima field of an animar component to nome, taking the component from
 * encontrar when present, then disables itself.
 */
using UnityEngine;

[System.Serializable]
public class MudarAnima : MonoBehaviour
{
 public string nome;
 public animar anima;
 public EncontrarObjeto encontrar;

public void OnEnable () {
 if(encontrar)
  anima = encontrar.componente as animar;
 if(anima)
  anima.anima = nome;
 enabled = false;
}
}
