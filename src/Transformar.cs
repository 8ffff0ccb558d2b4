/*
 * Moves, rotates and scales a target through a list of Destino waypoints, each with a transform to
 * reach, timing and an optional Behaviour to switch on arrival. An enabled Transformar claims the
 * GameObject's ConfigTrans as agente and disables the previous agente, so one runs there at a
 * time. OnEnable picks the target and computes speeds via Velocidades; Executar then steps each
 * channel every frame, waits espera and advances indice, looping or stopping at the end.
 */
using System;
using UnityEngine;

/// <summary>
/// One waypoint: velocidade 0 means speeds come from duracao, and espera is the pause after arrival
/// before ligar.enabled is set to ativar.
/// </summary>
[Serializable]
public class Destino
{
	public Transform destino;

	public float duracao;

	public float velocidade;

	public float espera;

	public Behaviour ligar;

	public bool ativar;

	public Destino()
	{
		duracao = 1f;
	}
}

[Serializable]
public class Transformar : MonoBehaviour
{
	public string nome;

	public bool mover;

	public bool rodar;

	public bool escala;

	public ConfigTrans config;

	private GameObject alvo;

	private float crono;

	private bool moveu;

	private bool rodou;

	private bool escalou;

	private float vel;

	public float velR;

	public float rotaModifica;

	private float velS;

	public EncontrarObjeto outro;

	public Destino[] destino;

	public int indice;

	public bool loop;

	/// <summary>
	/// Per-channel arrival thresholds: x for position distance, y for rotation, z for scale.
	/// </summary>
	public Vector3 distance;

	public Transformar()
	{
		mover = true;
		rodar = true;
		escala = true;
		rotaModifica = 1f;
		distance = new Vector3(0.001f, 0.01f, 0.01f);
	}

	public virtual void OnEnable()
	{
		config = (ConfigTrans)gameObject.GetComponent(typeof(ConfigTrans));
		if (!config)
		{
			config = (ConfigTrans)gameObject.AddComponent(typeof(ConfigTrans));
			config.agente = this;
		}
		if (config.agente != this)
		{
			config.agente.enabled = false;
			config.agente = this;
		}
		if (outro)
		{
			alvo = outro.objeto;
		}
		else
		{
			alvo = gameObject;
		}
		// With outro still searching there is no alvo yet, and Executar switches this off.
		if (!alvo)
		{
			return;
		}
		indice = 0;
		// Reset before Velocidades, which may mark a channel done at once when duracao is zero or
		// less.
		moveu = rodou = escalou = false;
		Velocidades();
		if (!mover)
		{
			moveu = true;
		}
		if (!rodar)
		{
			rodou = true;
		}
		if (!escala)
		{
			escalou = true;
		}
	}

	public virtual void Velocidades()
	{
		// With velocidade 0, each channel's speed is its remaining gap over duracao: 4 units in 2
		// s gives 2 units/s, and 90° in 1 s gives 90 × 2.5 = 225°/s before rotaModifica.
		if (destino[indice].velocidade == 0f)
		{
			float num;
			if (mover)
			{
				if (destino[indice].duracao > 0f)
				{
					num = Vector3.Distance(alvo.transform.position, destino[indice].destino.position);
					vel = num / destino[indice].duracao;
				}
				else
				{
					alvo.transform.position = destino[indice].destino.position;
					moveu = true;
				}
			}
			if (rodar)
			{
				if (destino[indice].duracao > 0f)
				{
					num = Quaternion.Angle(alvo.transform.rotation, destino[indice].destino.rotation);
					velR = num * 2.5f / destino[indice].duracao;
					velR *= rotaModifica;
				}
				else
				{
					alvo.transform.eulerAngles = destino[indice].destino.eulerAngles;
					rodou = true;
				}
			}
			if (escala)
			{
				if (destino[indice].duracao > 0f)
				{
					num = Vector3.Distance(alvo.transform.localScale, destino[indice].destino.localScale);
					velS = num / destino[indice].duracao;
				}
				else
				{
					alvo.transform.localScale = destino[indice].destino.localScale;
					escalou = true;
				}
			}
		}
		else
		{
			// A nonzero velocidade is used as-is for all three channels, in units or degrees per
			// second.
			vel = destino[indice].velocidade;
			velR = destino[indice].velocidade;
			velS = destino[indice].velocidade;
		}
	}

	public virtual void Update()
	{
		Executar();
	}

	public virtual void Executar()
	{
		if (!alvo)
		{
			enabled = false;
			return;
		}
		if (mover && !moveu)
		{
			if (Vector3.Distance(alvo.transform.position, destino[indice].destino.position) > distance.x)
			{
				alvo.transform.position = Vector3.MoveTowards(alvo.transform.position, destino[indice].destino.position, vel * Time.deltaTime);
			}
			else
			{
				alvo.transform.position = destino[indice].destino.position;
				moveu = true;
			}
		}
		if (rodar && !rodou)
		{
			// Rotation counts as arrived when the x, y, z quaternion components differ by at most
			// distance.y, then snaps to the exact angles.
			float num = Vector3.Distance(new Vector3(alvo.transform.rotation.x, alvo.transform.rotation.y, alvo.transform.rotation.z), new Vector3(destino[indice].destino.rotation.x, destino[indice].destino.rotation.y, destino[indice].destino.rotation.z));
			if (num > distance.y)
			{
				alvo.transform.rotation = Quaternion.RotateTowards(alvo.transform.rotation, destino[indice].destino.rotation, velR * Time.deltaTime);
			}
			else
			{
				alvo.transform.eulerAngles = destino[indice].destino.eulerAngles;
				rodou = true;
			}
		}
		if (escala && !escalou)
		{
			if (Vector3.Distance(alvo.transform.localScale, destino[indice].destino.localScale) > distance.z)
			{
				alvo.transform.localScale = Vector3.MoveTowards(alvo.transform.localScale, destino[indice].destino.localScale, velS * Time.deltaTime);
			}
			else
			{
				alvo.transform.localScale = destino[indice].destino.localScale;
				escalou = true;
			}
		}
		if (!(moveu && rodou && escalou))
		{
			return;
		}
		// crono advances only once all channels have arrived, and restarts from zero when the wait
		// ends.
		crono += Time.deltaTime;
		if (crono >= destino[indice].espera)
		{
			crono = 0f;
			if (destino[indice].ligar)
			{
				destino[indice].ligar.enabled = destino[indice].ativar;
			}
			if (mover)
			{
				moveu = false;
			}
			if (rodar)
			{
				rodou = false;
			}
			if (escala)
			{
				escalou = false;
			}
			// At the last waypoint, loop wraps indice to 0; otherwise the component disables
			// itself, and Velocidades still reruns for that last index.
			if (indice == destino.Length - 1)
			{
				if (!loop)
				{
					enabled = false;
				}
				else
				{
					indice = 0;
				}
			}
			else
			{
				indice++;
			}
			Velocidades();
		}
	}

	public virtual void Main()
	{
	}
}
