/*
 * Plays the AudioSource once per enable, scaled by the global AudioCtrl volume for its tipo, then
 * disables itself after delay seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TocarSom : MonoBehaviour
{
	public string nome;

	public AudioClip clipe;

	public float delay;

	public string info;

	public int tipo;

	public float volumeOriginal;

	public bool loop;

	public TocarSom()
	{
		info = "tipo 0=musica; 1=sfx";
		tipo = -1;
		volumeOriginal = 1f;
	}

	public virtual void OnEnable()
	{
		StartCoroutine(Tocar());
	}

	public virtual IEnumerator Tocar()
	{
		if (clipe)
		{
			audio.clip = clipe;
		}
		if (tipo == -1)
		{
			tipo = 0;
		}
		if (AudioCtrl.ctrl)
		{
			// tipo -1 has already become 0 and indexes volumes, so 0.8 × a stored 0.5 plays at
			// 0.4; with no AudioCtrl the volume is left as set.
			audio.volume = volumeOriginal * AudioCtrl.ctrl.volumes[tipo];
		}
		audio.Play();
		audio.loop = loop;
		yield return new WaitForSeconds(delay);
		enabled = false;
	}

	public virtual void OnDisable()
	{
		StopAllCoroutines();
	}

	public virtual void Main()
	{
	}
}
