/*
 * Pressing A toggles capture. While capture is on, it saves a numbered PNG every 1/fps seconds,
 * scaled by tamanho; fps 10 gives one every 0.1 s.
 */
using System;
using UnityEngine;

[ExecuteInEditMode()]
[Serializable]
public class CapturaFilme : MonoBehaviour
{
public string nome = "imagem";
public int tamanho = 1;
public int conta = 1;
public float fps;
public bool captura;
public float crono;

public virtual void Update ()
{
if(Input.GetKeyDown(KeyCode.A))
captura = !captura;
if(captura)
{
	crono +=	Time.deltaTime;
	if(crono >= 1 / fps)
	{
		Application.CaptureScreenshot(nome + "" + conta + ".png" , tamanho);
		conta++;
		crono =0 ;
	}
}
}
}
