/*
 * Switches one of two lists depending on conditions. If any Behaviour in eventos is enabled or any
 * GameObject in chaves is active, componentesON are set to ativar; otherwise componentesOFF are. A
 * check is started on enable and again each Update, through Fazer and then DesativarComponentes
 * after esperar seconds. Unless permanente is set, a finished check disables this component. It
 * also runs in edit mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
[ExecuteInEditMode]
public class LigarSe :MonoBehaviour
{
 public string nome;
 public GameObject[] chaves;
 public Behaviour[] eventos;
 public EncontrarObjeto encontrarChave;
 public EncontrarObjeto encontrarComponenteON;
 public EncontrarObjeto encontrarComponenteOFF;
 public Component[] componentesON;
 public Component[] componentesOFF;
 public bool ativar = true;
 public float esperar;
 public float durar = 0;
 public bool permanente;
 private float crono = 0;
 private bool ok = true;
 public bool execute;
 private int pronto = 2;
 public void OnEnable() {
  if(execute) {
   // When execute is set, a one-time setup runs on the grandparent object. It adds a disabled
   // LigarComponenteAposTempo holding componentesON and appends it to every
   // LigarAoManterPressionado there. This needs two levels of parents.
   var aposTempo = transform.parent.parent.gameObject.AddComponent (typeof(LigarComponenteAposTempo))  as LigarComponenteAposTempo;
   aposTempo.componentes = componentesON;
   aposTempo.enabled = false;
       aposTempo.nome = "USANDO REVELA";
       Component[] pressionados = transform.parent.parent.gameObject.GetComponents(typeof(LigarAoManterPressionado));
       foreach(Component manter in pressionados) {
        // aposTempo is appended to each existing list.
        (manter as LigarAoManterPressionado).componentes = new List<Component>((manter as LigarAoManterPressionado).componentes) { aposTempo }.ToArray();
       }
   execute = false;
  }
  if(encontrarChave && encontrarChave.objeto) {
   chaves = new GameObject[] { encontrarChave.objeto };
  }
  // Found components are appended on enable, once.
  if(encontrarComponenteON) {
   var b = new List<Component>(componentesON);
   // The Contains check keeps repeated enables from adding the same component twice.
   if(!b.Contains(encontrarComponenteON.componente))
   b.Add(encontrarComponenteON.componente);
   componentesON = b.ToArray();
  }
  if(encontrarComponenteOFF) {
   var c = new List<Component>(componentesOFF);
   if(!c.Contains(encontrarComponenteOFF.componente))
   c.Add(encontrarComponenteOFF.componente);
   componentesOFF = c.ToArray();
  }
  StartCoroutine(Fazer ());
 
}
 
public IEnumerator Fazer () {
 // With durar set, the components are switched each frame for durar seconds.
 crono = durar;
 ok = false;
 if(durar != 0) {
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
 
public IEnumerator DesativarComponentes () {
 // pronto is a stage counter: 2 checks eventos, 1 checks chaves, and 0 applies the result. An
 // empty list skips straight to the next stage.
 pronto = 2;
 yield return new WaitForSeconds(esperar);
   // Example: with eventos empty and one inactive object in chaves, pronto goes 2, 1, 0 and ok
   // stays false from Fazer, so componentesOFF are switched.
   if(pronto == 2) {
    if(eventos.Length > 0) {
     for(var i= 0; i < eventos.Length; i++) {
      Behaviour ev = eventos[i];
      if(ev.enabled) 
       ok = true;
      if(i == eventos.Length -1) 
       pronto = 1;
     }
    }
    else
     pronto = 1;
   }
   
   if(pronto == 1)
    if(chaves.Length > 0) {
     for(var i= 0; i < chaves.Length; i++) {
      GameObject go = chaves[i];
      if(go.active)
       ok = true;
      if(i == chaves.Length -1)
       pronto = 0;
     }
    }
    else
     pronto = 0;
   
   if(pronto== 0)
    if(ok) {
     if(componentesON.Length > 0)
      for(var i= 0; i < componentesON.Length; i++) {
       var comp = componentesON[i] as Behaviour;
       comp.enabled = ativar;
      if(i == componentesON.Length -1) 
        if(!permanente) 
      enabled = false;
      }
    else if(!permanente)
     enabled = false;
    }
  else if(componentesOFF.Length > 0)
    for(var i= 0; i < componentesOFF.Length; i++) {
     var compb = componentesOFF[i] as Behaviour;
     compb.enabled = ativar;
      if(i == componentesOFF.Length -1) 
        if(!permanente) 
        enabled = false;
    }
   else if(!permanente)
     enabled = false;
}
 
/// <summary>
/// The key object is re-read and a new check starts every frame. With esperar above zero, several
/// checks can be waiting at once, and they share ok and pronto.
/// </summary>
public void Update () {
  if(encontrarChave && encontrarChave.objeto) {
   chaves = new GameObject[] { encontrarChave.objeto };
  }
 StartCoroutine(Fazer ());
}
}
