/*
 * On enable, waits tempo seconds, then sets each Behaviour in componentes to ativar, and disables
 * itself afterwards unless permanente is set. The component found by encontrar is switched at
 * once, without the wait. If chave exists but is disabled, the components are turned off instead.
 * Disabling this component stops a pending wait.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LigarComponenteAposTempo : MonoBehaviour
{
[System.NonSerialized]
public static LigarComponenteAposTempo atual;
 public string nome;
 public EncontrarObjeto encontrar;
 public Component[] componentes;
 public bool ativar = true;
 public float tempo;
 public bool permanente;
 public Chave chave;
 
 public void OnEnable() {
  if(encontrar && encontrar.componente)
   encontrar.componente.enabled = ativar;
  if(componentes.Length == 0)
   enabled = false;
  if(chave)
   if(!chave.enabled)
    Desligar();
   else
 StartCoroutine(LigarComponentes ());
  else
 StartCoroutine(LigarComponentes ());
}
 
public void Desligar () {
 for(var i= 0; i < componentes.Length; i++) {
  var b = componentes[i] as Behaviour;
  b.enabled = false;
  if(i == componentes.Length -1) 
   if(!permanente) 
    enabled = false;
 }
}
 
public IEnumerator LigarComponentes () {
 yield return new WaitForSeconds(tempo);
 for(var i= 0; i < componentes.Length; i++) {
  var comp = componentes[i] as Behaviour;
  comp.enabled = ativar;
  if(i == componentes.Length -1) 
   if(!permanente) 
    enabled = false;
 }
}
 
public void OnDisable () {
 StopAllCoroutines ();
}
}
