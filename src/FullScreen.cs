/*
 * Each enable flips fullscreen mode, then the component disables itself.
 */
using UnityEngine;

public class FullScreen : MonoBehaviour
{
public virtual void OnEnable ()
{
	Screen.fullScreen = !Screen.fullScreen;
	enabled = false;
}

}
