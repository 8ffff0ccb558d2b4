/*
 * On enable, sets the global AudioListener volume to volume, then disables itself.
 */
using UnityEngine;

public class AudioVolume : MonoBehaviour
{
public float volume = 1;
public string info = "tipos 0=musica; 1=sfx";
public int tipo;

public virtual void OnEnable ()
{
	AudioListener.volume = volume;
	enabled = false;
}

}
