// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, coroutines), part of the plain UnityEngine stand-in: it keeps the scene's objects and
// sends the scripts Unity's messages; the frame loop and input live in Motor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
public class Object
{
	string nome = "";
	internal bool destruido;

	public virtual string name { get => nome; set => nome = value; }

	public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destruido;
	public static bool operator ==(Object a, Object b) { bool va = a, vb = b; return va && vb ? ReferenceEquals(a, b) : va == vb; }
	public static bool operator !=(Object a, Object b) => !(a == b);
	public override bool Equals(object o) => o is Object x ? this == x : o == null && !this;
	public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
	public override string ToString() => name;

	/// <summary>Destroys at once: a component, or an object with its children.</summary>
	public static void Destroy(Object o)
	{
		if (!o) return;
		if (o is GameObject g)
		{
			var arvore = g.Arvore().ToList();
			// Unity first sends OnDisable to every enabled script below, while all components are still attached.
			foreach (var x in arvore) foreach (var m in x.componentes.OfType<MonoBehaviour>().ToArray()) m.AvisarDesligado();
			foreach (var x in arvore) foreach (var c in x.componentes.ToArray()) Motor.Remover(c);
			foreach (var x in arvore) { x.destruido = true; Motor.objetos.Remove(x); }
			g.transform.Desligar();
		}
		else if (o is Component c && !(c is Transform)) Motor.Remover(c);
		else if (!(o is Component)) o.destruido = true;
	}

	public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).eterno = true;

	/// <summary>
	/// Both overloads cast the original to GameObject, so passing a component throws
	/// InvalidCastException here, while Unity clones that component's whole object and returns the
	/// copy of the component.
	/// </summary>
	public static Object Instantiate(Object original) =>
		Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

	public static Object Instantiate(Object original, Vector3 posicao, Quaternion rotacao) => Motor.Clonar((GameObject)original, posicao, rotacao);
}

public sealed class GameObject : Object
{
	internal readonly List<Component> componentes = new List<Component>();
	internal bool ativo = true, eterno;
	public string tag = "Untagged";
	public int layer;
	public Transform transform { get; }

	public GameObject() : this("New Game Object") { }

	public GameObject(string nome)
	{
		name = nome;
		transform = new Transform { go = this };
		componentes.Add(transform);
		Motor.objetos.Add(this);
	}

	public bool activeSelf => ativo;
	public bool activeInHierarchy => ativo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public bool active { get => activeInHierarchy; set => SetActive(value); }

	public void SetActive(bool valor) => Motor.MudarAtivo(this, () => ativo = valor);

	public void SetActiveRecursively(bool valor) => Motor.MudarAtivo(this, () => { foreach (var g in Arvore()) g.ativo = valor; });

	/// <summary>This object and all below it, parents first.</summary>
	internal IEnumerable<GameObject> Arvore() =>
		new[] { this }.Concat(transform.filhos.ToArray().SelectMany(f => f.gameObject.Arvore()));

	public Component AddComponent(Type tipo)
	{
		var c = (Component)Activator.CreateInstance(tipo);
		c.go = this;
		Motor.Padroes(c, 0);
		componentes.Add(c);
		(c as MonoBehaviour)?.Sincronizar();
		return c;
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component GetComponent(Type tipo) => componentes.FirstOrDefault(c => tipo.IsInstanceOfType(c) && c);
	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	public Component GetComponent(string tipo) => componentes.FirstOrDefault(c => c.GetType().Name == tipo && c);
	public Component[] GetComponents(Type tipo) => componentes.Where(c => tipo.IsInstanceOfType(c) && c).ToArray();
	public T[] GetComponentsInChildren<T>() where T : Component =>
		Arvore().Where(g => g.activeInHierarchy).SelectMany(g => g.componentes.OfType<T>()).Where(c => c).ToArray();

	public Renderer renderer => GetComponent<Renderer>();

	/// <summary>
	/// Only the object's own name is compared, so a hierarchy path with '/' finds nothing here,
	/// while Unity's Find follows such a path through parents and children.
	/// </summary>
	public static GameObject Find(string nome) => Motor.Ativos().FirstOrDefault(g => g.name == nome);
	public static GameObject FindWithTag(string tag) => Motor.Ativos().FirstOrDefault(g => g.tag == tag);
	public static GameObject[] FindGameObjectsWithTag(string tag) => Motor.Ativos().Where(g => g.tag == tag).ToArray();
}

public class Component : Object
{
	internal GameObject go;

	public GameObject gameObject => go;
	public Transform transform => go.transform;
	public override string name { get => go.name; set => go.name = value; }
	public string tag { get => go.tag; set => go.tag = value; }
	public bool active { get => go.active; set => go.active = value; }
	public Renderer renderer => go.GetComponent<Renderer>();
	public Collider collider => go.GetComponent<Collider>();
	public Rigidbody rigidbody => go.GetComponent<Rigidbody>();
	public AudioSource audio => go.GetComponent<AudioSource>();
	public Animation animation => go.GetComponent<Animation>();
	public T GetComponent<T>() where T : Component => go.GetComponent<T>();
}

public class Behaviour : Component
{
	internal bool ligado = true;

	public bool enabled
	{
		get => ligado;
		set
		{
			ligado = value;
			(this as MonoBehaviour)?.Sincronizar();
		}
	}
}

public class MonoBehaviour : Behaviour
{
	internal bool despertou, iniciou, ligou;

	/// <summary>Sends Awake once the object is active, then OnEnable or OnDisable when the script's
	/// state (enabled on an active object) differs from the last one it was told.</summary>
	internal void Sincronizar()
	{
		if (destruido || !go.activeInHierarchy)
		{
			AvisarDesligado();
			return;
		}
		if (!despertou) { despertou = true; Enviar("Awake"); }
		if (ligado != ligou && !destruido && go.activeInHierarchy) { ligou = ligado; Enviar(ligado ? "OnEnable" : "OnDisable"); }
	}

	/// <summary>Sends OnDisable if the script was last told it is on.</summary>
	internal void AvisarDesligado()
	{
		if (ligou) { ligou = false; Enviar("OnDisable"); }
	}

	public Coroutine StartCoroutine(IEnumerator rotina) => Motor.Iniciar(this, rotina);
	/// <summary>
	/// Invoke runs as a coroutine here, so StopAllCoroutines also cancels it, while in Unity
	/// StopAllCoroutines leaves an Invoke running and only CancelInvoke stops it.
	/// </summary>
	public void Invoke(string metodo, float tempo) => StartCoroutine(Chamar(metodo, tempo));
	IEnumerator Chamar(string metodo, float tempo) { yield return new WaitForSeconds(tempo); Enviar(metodo); }
	public void StopAllCoroutines() { foreach (var c in Motor.rotinas) if (c.dono == this) c.parada = true; }

	/// <summary>Calls the message method of this script if it has one; an IEnumerator it returns runs as a coroutine.</summary>
	internal void Enviar(string mensagem, params object[] args)
	{
		var metodo = Motor.Metodo(GetType(), mensagem, args.Length);
		if (metodo == null) return;
		object r;
		try { r = metodo.Invoke(this, args); }
		catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		if (r is IEnumerator rotina) StartCoroutine(rotina);
	}
}

public class Transform : Component, IEnumerable
{
	internal readonly List<Transform> filhos = new List<Transform>();
	Transform pai;
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	public IEnumerator GetEnumerator() => filhos.ToList().GetEnumerator();

	/// <summary>Setting the parent keeps the world position and rotation.</summary>
	public Transform parent
	{
		get => pai;
		set
		{
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			Desligar();
			pai = value;
			pai?.filhos.Add(this);
			position = p;
			rotation = r;
			localScale = pai == null ? s : new Vector3(s.x / pai.lossyScale.x, s.y / pai.lossyScale.y, s.z / pai.lossyScale.z);
		}
	}

	internal void Desligar() { pai?.filhos.Remove(this); pai = null; }

	public Vector3 lossyScale => pai == null ? localScale : Vector3.Scale(pai.lossyScale, localScale);

	public Vector3 position
	{
		get => pai == null ? localPosition : pai.position + pai.rotation * Vector3.Scale(pai.lossyScale, localPosition);
		set
		{
			if (pai == null) { localPosition = value; return; }
			Vector3 l = Quaternion.Inverse(pai.rotation) * (value - pai.position), s = pai.lossyScale;
			localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}
	}

	public Quaternion rotation
	{
		get => pai == null ? localRotation : pai.rotation * localRotation;
		set => localRotation = pai == null ? value : Quaternion.Inverse(pai.rotation) * value;
	}

	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

	public Vector3 TransformDirection(Vector3 d) => rotation * d;
	public void Translate(Vector3 d) => position += rotation * d;
	public void Translate(Vector3 d, Space espaco) => position += espaco == Space.World ? d : rotation * d;
	public void Rotate(Vector3 euler) => rotation = rotation * Quaternion.Euler(euler);
	public void LookAt(Transform alvo) => rotation = Quaternion.LookRotation(alvo.position - position);
}

public sealed class Coroutine
{
	internal MonoBehaviour dono;
	internal IEnumerator rotina;
	internal bool parada;
	internal int quadro;
	internal double acordar;
}

public sealed class WaitForSeconds
{
	internal readonly float segundos;
	public WaitForSeconds(float segundos) { this.segundos = segundos; }
}

public sealed class WaitForEndOfFrame { }

[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
}
