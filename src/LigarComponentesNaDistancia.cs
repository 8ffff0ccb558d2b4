/*
 * On enable, measures the distance between the objects found by eu and outro. Only when they are
 * at least distancia apart, 8 by default, does it switch componentes to ativar and disable itself.
 */
using UnityEngine;

[System.Serializable]
public class LigarComponentesNaDistancia : MonoBehaviour
{
   public EncontrarObjeto eu;
   public EncontrarObjeto outro;
   public Component[] componentes;
   public bool ativar = true;
   public float distancia = 8;
public void OnEnable () {
 Fazer();
}
 
public void Fazer () {
 if(Vector3.Distance(eu.objeto.transform.position, outro.objeto.transform.position) < distancia)
  return;
 
 for(var i= 0; i < componentes.Length; i++) {
  var b = componentes[i] as Behaviour;
  b.enabled = ativar;
  if(i == componentes.Length -1) 
   enabled = false;
 }
}
}
