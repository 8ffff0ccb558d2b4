/*
 * From Awake onward, keeps this GameObject alive across scene loads.
 */
using UnityEngine;

public class Eternizar : MonoBehaviour
{
public virtual void Awake ()
{
DontDestroyOnLoad(transform.gameObject);
}
}
