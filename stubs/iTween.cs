// Stand-in for iTween, the third-party tween script: a small replacement written from this
// project's callers (MudarCorDoMaterial, DestacarPelaCor, Fade). Each tween is a component on its
// object that moves a material colour linearly over game time, then removes itself.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum NamedValueColor { _Color, Emission }

	static GameObject cameraFade;
	string propriedade;
	Color de, para;
	float tempo, atraso, decorrido;
	bool comecou;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	/// <summary>Moves the colour of target's material to "color" over "time" seconds after "delay";
	/// namedcolorvalue Emission moves _EmisColor instead of _Color. It replaces a tween of the same colour.</summary>
	public static void ColorTo(GameObject target, Hashtable args)
	{
		string propriedade = args["namedcolorvalue"] is NamedValueColor.Emission ? "_EmisColor" : "_Color";
		foreach (var velho in target.GetComponents(typeof(iTween)).Cast<iTween>().Where(t => t.propriedade == propriedade)) Destroy(velho);
		var tween = target.AddComponent<iTween>();
		tween.propriedade = propriedade;
		tween.para = (Color)args["color"];
		tween.tempo = Convert.ToSingle(args["time"] ?? 1f);
		tween.atraso = Convert.ToSingle(args["delay"] ?? 0f);
	}

	/// <summary>Adds the full-screen overlay once.</summary>
	public static GameObject CameraFadeAdd()
	{
		if (!cameraFade)
		{
			cameraFade = new GameObject("iTween Camera Fade");
			cameraFade.AddComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 0);
		}
		return cameraFade;
	}

	/// <summary>Sets the overlay's opacity to amount, then brings it to 0 over time seconds.</summary>
	public static void CameraFadeFrom(float amount, float time)
	{
		CameraFadeAdd().renderer.material.color = new Color(0, 0, 0, amount);
		ColorTo(cameraFade, Hash("color", new Color(0, 0, 0, 0), "time", time));
	}

	public void Update()
	{
		decorrido += Time.deltaTime;
		if (decorrido < atraso) return;
		var material = renderer.material;
		if (!comecou)
		{
			comecou = true;
			de = material.GetColor(propriedade);
		}
		float t = tempo <= 0 ? 1 : (decorrido - atraso) / tempo;
		material.SetColor(propriedade, Color.Lerp(de, para, t));
		if (t >= 1) Destroy(this);
	}
}
