/*
 * Awake adds an iTween camera fade, and each enable fades in over tempo.
 */
using UnityEngine;

public class Fade : MonoBehaviour
{
private float tempo = 1;

public virtual void Awake ()
{
	iTween.CameraFadeAdd();
}

public virtual void OnEnable ()
{
	iTween.CameraFadeFrom(1, tempo);
	enabled = false;
}
}
