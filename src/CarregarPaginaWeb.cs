/*
 * Opens url in a new browser window on enable.
 */
using System;
using UnityEngine;

public class CarregarPaginaWeb : MonoBehaviour
{
public string url;

public virtual void OnEnable ()
{
	// Escaping keeps url inside the single-quoted JavaScript literal.
	string endereco = (url ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
	Application.ExternalEval("window.open('" + endereco + "','_blank');");
	enabled = false;
}
}
