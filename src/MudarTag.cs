/*
 * On enable, sets this object's tag to nova and disables itself.
 */
using UnityEngine;

[System.Serializable]
public class MudarTag :MonoBehaviour
{
public string nova;
public void OnEnable () {
 tag = nova;
 enabled = false;
}
}
