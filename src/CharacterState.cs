/*
 * Five serializable integer-backed movement states, numbered zero to four.
 */
using UnityEngine;
using System;
[Serializable]
public enum CharacterState : int
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}
