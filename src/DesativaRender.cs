/*
 * Hides this object's renderer while the component is enabled and shows it again when disabled.
 */
using UnityEngine;

public class DesativaRender : MonoBehaviour
{
public virtual void OnEnable ()
{
	renderer.enabled = false;
}

public virtual void OnDisable ()
{
	renderer.enabled = true;
}
}
