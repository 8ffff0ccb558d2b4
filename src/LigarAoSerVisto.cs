/*
 * Sets each Behaviour in componentes to ativar whenever the renderer becomes visible, and also on
 * enable if it is already visible. It never disables itself, so it acts each time.
 */
using UnityEngine;

[System.Serializable]
public class LigarAoSerVisto : MonoBehaviour
{
  public Component[] componentes;
  public bool ativar = true;
  
 public void OnEnable () {
  if(renderer.isVisible)
   for( var i= 0; i < componentes.Length; i++) {
    var b = componentes[i] as Behaviour;
    b.enabled = ativar;
   }
}
 
 public void OnBecameVisible () {
  if(enabled)
   for( var i= 0; i < componentes.Length; i++) {
    var b = componentes[i] as Behaviour;
    b.enabled = ativar;
   }
}
}
