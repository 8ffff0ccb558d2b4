/*
 * On enable, tweens the object's color, or its emission color when tipo is "EmisColor", to cor
 * over tempo seconds with iTween. It disables itself once that time has passed. Other tipo values
 * start no tween.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MudarCorDoMaterial : MonoBehaviour
{
 public string nome;
 public Color cor;
 public string tipo;
 public float tempo = 1;
 
 public void OnEnable () {
  if(tipo == "EmisColor")
   iTween.ColorTo(gameObject, iTween.Hash("color", cor, "time", tempo, "delay", 0, "namedcolorvalue", iTween.NamedValueColor.Emission));
  if(tipo == "Color")
   iTween.ColorTo(gameObject, iTween.Hash("color", cor, "time", tempo));

  StartCoroutine(Esperar ());
}

public IEnumerator Esperar () {
 yield return new WaitForSeconds(tempo);
 enabled = false;
}
}
