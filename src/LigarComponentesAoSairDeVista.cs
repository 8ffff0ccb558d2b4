/*
 * Sets each Behaviour in componentes to ativar while the renderer is off screen, checked every
 * frame and on the invisibility event. Unless permanente is set, it disables itself after one
 * pass.
 */
using UnityEngine;

[System.Serializable]
public class LigarComponentesAoSairDeVista : MonoBehaviour
{
 public Component[] componentes;
 public bool ativar = true;
 public bool permanente;

public void Update () {
 if(!renderer.isVisible){
  for(var i= 0; i < componentes.Length; i++) {
   var b = componentes[i] as Behaviour;
   b.enabled = ativar;
   if(i == componentes.Length -1) 
    if(!permanente) 
     enabled = false;
  }
 }
}
 
 public void OnBecameInvisible () {
  if(enabled)
   for( var i= 0; i < componentes.Length; i++) {
    var b = componentes[i] as Behaviour;
    b.enabled = ativar;
    if(i == componentes.Length -1) 
     if(!permanente) 
      enabled = false;
   }
}
}
