using UnityEngine;
using System;
[Serializable]
public class Menu : MonoBehaviour
{
    public Jogo jogo;
    /// <summary>
    /// Shows the game menu once, then disables itself until re-enabled.
    /// </summary>
    public virtual void OnEnable () 
    {
        jogo.Menu();
        enabled = false;
    }
    
}
