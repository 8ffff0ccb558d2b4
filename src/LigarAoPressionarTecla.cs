/*
 * Watches GUI mouse and key events. When a press matches mouse or one of teclas, it sets each
 * Behaviour in componentes to ativar after tempo seconds. The ready flag blocks further presses
 * until that switch runs. With permanente, ready is then reset so the key works again; otherwise
 * this component disables itself. If chave exists but is disabled on enable, the components are
 * switched off instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LigarAoPressionarTecla : MonoBehaviour
{
public string nome;
public int mouse = -1;
public KeyCode[] teclas;
public string teclaNome = "0";
public EncontrarObjeto encontrar;
public Component[] componentes;
public bool ativar = true;
public float tempo = 0;
public bool permanente;
public float durar = 0;
public Chave chave;
 private bool ready = true;
 private float crono = 0;
 
public void Start () {
 if(encontrar) {
 componentes = new Component[] { encontrar.componente };
}
}
public void OnEnable() {
  if(enabled) {
   crono = 0;
   ready = true;
   if(chave)
    if(!chave.enabled)
     Desligar();
  }
} 
 
public void OnGUI () {
 if(enabled && ready) {
  Event e = Event.current;
  if (e.type == EventType.MouseDown) {
   // A teclaNome of "any" accepts every mouse button here, and every key below.
   if(e.button == mouse || teclaNome == "any") {
    ready = false;
 StartCoroutine(Fazer ());
   }
  } 
  if (e.type == EventType.KeyDown) {
   foreach(KeyCode tecla in teclas) {
    if(e.keyCode == tecla || teclaNome == "any") {
     ready = false;
 StartCoroutine(Fazer ());
    }
   }
  }
}
}
 
public IEnumerator Fazer () {
 // With durar above zero, a new delayed switch is started every frame for durar seconds, so the
 // components are set many times.
 if(durar != 0) {
  crono = durar;
  while(crono > 0) {
   crono -= Time.deltaTime;
 StartCoroutine(DesativarComponentes ());
   yield return null;
  }
 }
 else {
 StartCoroutine(DesativarComponentes ());
 }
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
 
public IEnumerator DesativarComponentes () {
 yield return new WaitForSeconds(tempo);
 for(var i= 0; i < componentes.Length; i++) {
  var comp = componentes[i] as Behaviour;
  comp.enabled = ativar;
  if(i == componentes.Length -1) 
   if(!permanente) 
    enabled = false;
   else
    ready = true;
 }
}
}
