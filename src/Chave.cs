/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class Chave : MonoBehaviour
{
public virtual void Start ()
{
}

public virtual void Update ()
{
}
}
