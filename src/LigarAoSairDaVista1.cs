/*
 * When the renderer leaves every camera's view, sets each Behaviour in componentes to ativar and
 * then disables itself after the last entry.
 */
using UnityEngine;

[System.Serializable]
public class LigarAoSairDaVista1 : MonoBehaviour
{
  public Component[] componentes;
  public bool ativar = true;
  
 public void OnBecameInvisible () {
  if(enabled)
   for( var i= 0; i < componentes.Length; i++) {
    var b = componentes[i] as Behaviour;
    b.enabled = ativar;
    if(i == componentes.Length -1) 
     enabled = false;
   }
}
}
