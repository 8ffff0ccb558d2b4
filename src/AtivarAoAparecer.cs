/*
 * On enable, sets the collider's enabled flag to ativar, then disables itself.
 */
using UnityEngine;

public class AtivarAoAparecer : MonoBehaviour
{
public bool ativar = true;

public virtual void OnEnable ()
{
	collider.enabled = ativar;
	enabled = false;
}
}
