/*
 * On enable, writes contador.valor into textMesh, with texto before it when antes is set and after
 * it otherwise, then disables itself.
 */
using UnityEngine;

[System.Serializable]
public class MostrarConta :MonoBehaviour
{
 public TextMesh textMesh;
 public string texto;
 public bool antes = true;
 public Contador contador;
 public void OnEnable () {
  if(antes)
   textMesh.text = texto + contador.valor;
  else
   textMesh.text = string.Empty + contador.valor + texto;
  enabled =false;
}
}
