/*
 * Sets each Behaviour in componentes to ativar when a collider leaves the trigger. The collider's
 * object name, not its tag, must equal tagui, unless tagui is "all". In "all" mode, a single exit
 * within two seconds of enabling is skipped.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LigarComponentesAoSairColisao : MonoBehaviour
{
 public Component[] componentes;
 public string tagui = "guaxinim";
 public bool ativar;
 private bool one = true;
public void OnEnable() {
  one = true;
 StartCoroutine(LigarAposTempo ());
}
 
public IEnumerator LigarAposTempo () {
 yield return new WaitForSeconds(2);
 one = false;
}
 
public void OnTriggerExit (Collider ob) {
  if(one && tagui == "all") {
    one = false;
  }
  else
  if(ob.gameObject.name == tagui || tagui == "all") {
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
