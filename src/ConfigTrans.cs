/*
 * Only holds a Behaviour reference, agente, and has no methods.
 */
using UnityEngine;

public class ConfigTrans : MonoBehaviour
{
public Behaviour agente;
}
