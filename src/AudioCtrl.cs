/*
 * Static ctrl holds the last instance to run Awake; MudarVolume stores a volume per channel index.
 */
using UnityEngine;

public class AudioCtrl : MonoBehaviour
{
public static AudioCtrl ctrl;
public string info = "0=musica; 1=sfx";
public float[] volumes;

public virtual void Awake ()
{
	ctrl = this;
}

public virtual void MudarVolume (int qual , float quanto )
{
	volumes[qual] = quanto;
}
}
