/*
 * On enable, sets this object's renderer to ativar, then disables itself.
 */
using UnityEngine;

public class AtivarRender : MonoBehaviour
{
public bool ativar;

public virtual void OnEnable ()
{
	renderer.enabled = ativar;
	enabled = false;
}
}
