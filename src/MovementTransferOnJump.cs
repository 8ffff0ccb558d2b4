/*
 * Four serializable integer options for carrying movement over on a jump.
 */
using UnityEngine;
using System;
[Serializable]
public enum MovementTransferOnJump : int
{
    None = 0,
    InitTransfer = 1,
    PermaTransfer = 2,
    PermaLocked = 3,
}
