using System;
using UnityEngine;

[Serializable]
public class Interruptor : MonoBehaviour
{
    public Component[] componentes;
    public Chave chave;
    public bool permanente;
    public virtual void OnEnable()
    {
        for (int i = 0; i < componentes.Length; i++)
        {
            // Every entry must derive from Behaviour, or this cast throws InvalidCastException.
            Behaviour componente = (Behaviour)componentes[i];
            componente.enabled = chave;
            // A non-permanent switch turns itself off after the last entry, so it runs once per
            // enabling; with an empty array it stays enabled.
            if (i == (componentes.Length - 1) && !permanente)
                enabled = false;
        }
    }
}
