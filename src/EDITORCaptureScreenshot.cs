/*
 * Pressing A, also in the editor, saves the next numbered PNG screenshot, scaled by tamanho.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class EDITORCaptureScreenshot : MonoBehaviour
{
public string nome = "imagem";
public int tamanho =1;
public int conta = 1;

public virtual void Update ()
{
if(Input.GetKeyDown(KeyCode.A))
	{
		Application.CaptureScreenshot(nome + "" + conta + ".png" , tamanho);
		conta++;
	}
}
}
