/*
 * On enable, sets the material color "_"+tipo to cor, then tweens it back with iTween over tempo
 * seconds to the color read in Awake. After tempo seconds it disables itself.
 */
using UnityEngine;
using System.Collections;

public class DestacarPelaCor : MonoBehaviour
{
public string nome;
public Color cor;
public Color original;
public string tipo;
public float tempo = 1;

public virtual void Awake ()
{
	original = renderer.material.GetColor("_" + tipo);
}

public virtual void OnEnable ()
{
	renderer.material.SetColor ("_" + tipo , cor);
	// Only these two tipo values get a tween back; any other tipo stays at cor.
	if(tipo == "EmisColor")
		{
			iTween.ColorTo(gameObject,iTween.Hash("color", original, "time", tempo, "delay", 0, "namedcolorvalue", iTween.NamedValueColor.Emission));
		}
	if(tipo == "Color")
		{
			iTween.ColorTo(gameObject, iTween.Hash("color", original , "time" , tempo));
		}
	StartCoroutine(Esperar ());
}

public virtual IEnumerator Esperar ()
{
	yield return new WaitForSeconds(tempo);
	enabled = false;
}
}
