/*
 * Copies distancia and vel into persegue. The distance check right after the copy passes at once,
 * so the component disables after one frame with a target.
 */
using UnityEngine;

public class ConfigPerseguir : MonoBehaviour
{
public Perseguir persegue;
public Vector3 distancia = new Vector3(0,0,0);
public float vel = 2;

public virtual void Update ()
{
if(persegue)
{
	persegue.distancia = distancia;
	persegue.vel = vel;
	if(Vector3.Distance(persegue.distancia, distancia) < 0.01f)
	{
		enabled = false;
	}
}
}
}
