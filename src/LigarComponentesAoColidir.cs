/*
 * Sets each Behaviour in componentes to ativar when a collider enters the trigger with tag nome,
 * or for any collider when nome is "all". In "all" mode, only the first entry within two seconds
 * of enabling is skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LigarComponentesAoColidir : MonoBehaviour
{
public EncontrarObjeto encontrar;
 public Component[] componentes;
 public string nome = "all";
 public bool ativar = true;
 private bool one = true;
 
 /// <summary>
 /// Two seconds after start, the component found by encontrar is appended to componentes.
 /// </summary>
 public IEnumerator Start () {
  if(encontrar) {
   yield return new WaitForSeconds(2);
   var ar = new List<Component>(componentes);
   ar.Add(encontrar.componente);
   componentes = ar.ToArray();
  }
 }
public void OnEnable() {
  one = true;
 StartCoroutine(LigarAposTempo ());
}
 
public IEnumerator LigarAposTempo () {
 yield return new WaitForSeconds(2);
 one = false;
}
 
public void OnTriggerEnter (Collider ob) {
 if(!enabled) return;
 
  if(one && nome == "all") {
    one = false;
  }
  else
   if(ob.gameObject.tag == nome || nome == "all") {
    LigarComponentes();
   }
}
 
public void LigarComponentes () {
 for(var i= 0; i < componentes.Length; i++) {
  var b = componentes[i] as Behaviour;
  b.enabled = ativar;
 }
}
}
