/*
 * Switches each Behaviour in componentes to ativar when a mouse button or key is released. A mouse
 * index of zero or more listens only for mouse-up on that button and ignores teclas. A negative
 * index listens for key-up on any key in teclas. After each enable, ready is set true again once
 * tempo seconds pass. With permanente the same delay re-arms input after a switch; otherwise the
 * component disables itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LigarAoSoltarTecla : MonoBehaviour
{
public string nome;
public int mouse = -1;
public KeyCode[] teclas;
public string teclaNome = "0";
public EncontrarObjeto encontrar;
public Component[] componentes;
public bool ativar = true;
public float tempo = 2;
public bool permanente;
public bool ready = true;
 private float crono = 0;
 public bool execute;

public void Start () {
 if(encontrar) {
 componentes = new Component[] { encontrar.componente };
}
}
public void OnEnable() {
 StartCoroutine(Esperar ());
 
}
 
public IEnumerator Esperar () {
 yield return new WaitForSeconds(tempo);
 ready = true;
}
 
public void OnGUI () {
 if(ready) {
  Event e = Event.current;
  if(mouse >= 0) {
   if (e.type == EventType.MouseUp) {
    if(e.button == mouse) {
     ready = false;
  StartCoroutine(DesativarComponentes ());
    }
   } 
  } else {
   if (e.type == EventType.KeyUp) {
    foreach(KeyCode tecla in teclas) {
     if(e.keyCode == tecla) {
      ready = false;
   StartCoroutine(DesativarComponentes ());
     }
    }
   }
  }
}
}
 
public IEnumerator DesativarComponentes () {
 for(var i= 0; i < componentes.Length; i++) {
  var comp = componentes[i] as Behaviour;
  comp.enabled = ativar;
  if(i == componentes.Length -1) 
   if(!permanente) 
    enabled = false;
   else {
    yield return new WaitForSeconds(tempo);
    ready = true;
   }
 }
}
}
