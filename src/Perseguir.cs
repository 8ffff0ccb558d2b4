using UnityEngine;

/// <summary>
/// Follows alvo, easing toward its position plus distancia by vel * deltaTime each frame.
/// </summary>
public class Perseguir : MonoBehaviour
{
public Transform alvo;
public Vector3 distancia;
public float vel = 2;

public virtual void Update ()
{
if(alvo)
{
	transform.position = Vector3.Lerp(transform.position, alvo.position + distancia, vel * Time.deltaTime);
}
}
}
