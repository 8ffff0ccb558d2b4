using System;
using UnityEngine;

/// <summary>
/// Records numbered PNG frames while captura is on, toggled by the A key.
/// </summary>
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

public virtual void OnEnable ()
{
// Turns the rate into a period in place, so each enable inverts it again: 2 becomes 0.5, then 2.
fps = 1 / fps;
}

public virtual void Update ()
{
if(Input.GetKeyDown(KeyCode.A))
captura = !captura;
if(captura)
{
	crono +=	Time.deltaTime;
	if(crono >= fps)
	{
		// tamanho multiplies the capture resolution.
		Application.CaptureScreenshot(nome + "" + conta + ".png" , tamanho);
		conta++;
		crono =0 ;
	}
}
}
}
