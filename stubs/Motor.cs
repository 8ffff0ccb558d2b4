// Host side of the plain UnityEngine stand-in: the scene's objects, the frame loop and the input
// that a player or a test feeds in. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
public static class Motor
{
	internal static readonly List<GameObject> objetos = new List<GameObject>();
	internal static readonly List<Coroutine> rotinas = new List<Coroutine>();
	internal static readonly List<Event> eventos = new List<Event>();
	static readonly Dictionary<(Type, string, int), MethodInfo> metodos = new Dictionary<(Type, string, int), MethodInfo>();
	static HashSet<(Collider, Collider)> contatos = new HashSet<(Collider, Collider)>();
	static GameObject anterior;

	/// <summary>The calls that the hosting page received (Application.ExternalCall, ExternalEval).</summary>
	public static readonly List<string> Chamadas = new List<string>();

	/// <summary>The object under the pointer; when null, the main camera's ray through the pointer finds it.</summary>
	public static GameObject SobOPonteiro;

	public static Vector3 Ponteiro { get => Input.posicao; set => Input.posicao = value; }

	public static void Pressionar(KeyCode tecla) { Input.apertadas.Add(tecla); Input.seguradas.Add(tecla); eventos.Add(new Event { type = EventType.KeyDown, keyCode = tecla }); }
	public static void Soltar(KeyCode tecla) { Input.seguradas.Remove(tecla); eventos.Add(new Event { type = EventType.KeyUp, keyCode = tecla }); }
	public static void PressionarMouse(int botao) { Input.botoesApertados.Add(botao); Input.botoes.Add(botao); eventos.Add(new Event { type = EventType.MouseDown, button = botao }); }
	public static void SoltarMouse(int botao) { Input.botoes.Remove(botao); eventos.Add(new Event { type = EventType.MouseUp, button = botao }); }

	/// <summary>Destroys every object and forgets all input and calls: an empty scene at time 0.</summary>
	public static void Limpar()
	{
		foreach (var g in objetos.ToArray()) Object.Destroy(g);
		rotinas.Clear(); eventos.Clear(); contatos.Clear(); Chamadas.Clear();
		Input.apertadas.Clear(); Input.seguradas.Clear(); Input.botoes.Clear(); Input.botoesApertados.Clear();
		SobOPonteiro = null; anterior = null; Time.tempo = 0; Time.frameCount = 0;
	}

	/// <summary>One frame of dt seconds: Start, FixedUpdate, physics, mouse, Update, coroutines, LateUpdate, visibility, OnGUI.</summary>
	public static void Passo(float dt)
	{
		Time.frameCount++;
		Time.deltaTime = dt;
		Time.tempo += dt;
		foreach (var m in Scripts())
			if (Vivo(m) && !m.iniciou) { m.iniciou = true; m.Enviar("Start"); }
		// FixedUpdate runs exactly once per frame with the frame's dt, whereas Unity runs it zero
		// or more times per frame at a fixed step.
		Todos("FixedUpdate");
		Fisica(dt);
		Mouse();
		Todos("Update");
		foreach (var c in rotinas.ToArray())
		{
			if (!c.dono || !c.dono.gameObject.activeInHierarchy) c.parada = true;
			if (!c.parada && Time.frameCount >= c.quadro && Time.tempo + 1e-4 >= c.acordar) Avancar(c);
		}
		rotinas.RemoveAll(c => c.parada);
		Todos("LateUpdate");
		foreach (var g in objetos.ToArray())
		{
			var r = g.GetComponent<Renderer>();
			if (r == null || r.isVisible == r.visto) continue;
			r.visto = !r.visto;
			if (g.activeInHierarchy) EnviarATodos(g, r.visto ? "OnBecameVisible" : "OnBecameInvisible");
		}
		// Only the queued input events and one Repaint reach OnGUI; Unity also sends a Layout
		// event before each one.
		eventos.Add(new Event { type = EventType.Repaint });
		foreach (var e in eventos.ToArray())
		{
			Event.current = e;
			Todos("OnGUI");
		}
		eventos.Clear();
		Input.apertadas.Clear();
		Input.botoesApertados.Clear();
	}

	internal static IEnumerable<GameObject> Ativos() => objetos.Where(g => g.activeInHierarchy).ToList();

	static List<MonoBehaviour> Scripts() => Ativos().SelectMany(g => g.componentes.OfType<MonoBehaviour>()).ToList();

	static bool Vivo(MonoBehaviour m) => m && m.enabled && m.gameObject.activeInHierarchy;

	static void Todos(string mensagem)
	{
		foreach (var m in Scripts()) if (Vivo(m) && m.iniciou) m.Enviar(mensagem);
	}

	/// <summary>Mouse, trigger and visibility messages reach every script of the object, enabled or not.</summary>
	internal static void EnviarATodos(GameObject g, string mensagem, params object[] args)
	{
		foreach (var m in g.componentes.OfType<MonoBehaviour>().ToArray()) if (m && g.activeInHierarchy) m.Enviar(mensagem, args);
	}

	internal static MethodInfo Metodo(Type tipo, string nome, int args)
	{
		if (metodos.TryGetValue((tipo, nome, args), out var m)) return m;
		for (var t = tipo; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
			m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(x => x.Name == nome && x.GetParameters().Length == args);
		return metodos[(tipo, nome, args)] = m;
	}

	/// <summary>Applies a change of active flags under g, then tells each script there what changed.</summary>
	internal static void MudarAtivo(GameObject g, Action mudar)
	{
		var arvore = g.Arvore().ToList();
		mudar();
		foreach (var x in arvore)
			foreach (var m in x.componentes.OfType<MonoBehaviour>().ToArray())
			{
				if (!x.activeInHierarchy) m.StopAllCoroutines();
				m.Sincronizar();
			}
	}

	internal static void Remover(Component c)
	{
		c.destruido = true;
		if (c is MonoBehaviour m)
		{
			m.Sincronizar();
			m.StopAllCoroutines();
		}
		c.gameObject.componentes.Remove(c);
	}

	/// <summary>Unity's defaults for serialized fields still null: "" for strings, empty arrays, new [Serializable] objects.</summary>
	internal static void Padroes(object o, int nivel)
	{
		foreach (var f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.IsNotSerialized || f.IsInitOnly || f.GetValue(o) != null) continue;
			var t = f.FieldType;
			if (t == typeof(string)) f.SetValue(o, "");
			else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
			else if (nivel < 7 && Serializavel(t))
			{
				var novo = Activator.CreateInstance(t);
				Padroes(novo, nivel + 1);
				f.SetValue(o, novo);
			}
		}
	}

	static bool Serializavel(Type t) => t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string)
		&& (t.Attributes & TypeAttributes.Serializable) != 0 && t.GetConstructor(Type.EmptyTypes) != null;

	internal static Coroutine Iniciar(MonoBehaviour dono, IEnumerator rotina)
	{
		var c = new Coroutine { dono = dono, rotina = rotina, parada = !dono.gameObject.activeInHierarchy };
		if (c.parada) return c;
		rotinas.Add(c);
		Avancar(c);
		return c;
	}

	/// <summary>Runs to the next yield: WaitForSeconds waits that much game time, anything else one frame.</summary>
	static void Avancar(Coroutine c)
	{
		if (!c.rotina.MoveNext()) { c.parada = true; return; }
		c.quadro = Time.frameCount + 1;
		// Any yield other than WaitForSeconds, including a nested coroutine or WaitForEndOfFrame,
		// waits exactly one frame; Unity waits for a nested coroutine to finish.
		c.acordar = c.rotina.Current is WaitForSeconds w ? Time.tempo + w.segundos : 0;
	}

	/// <summary>Copies an object with its children and components; references inside the copy point into the copy.</summary>
	internal static GameObject Clonar(GameObject original, Vector3 posicao, Quaternion rotacao)
	{
		var mapa = new Dictionary<Object, Object>();
		var raiz = Copiar(original, null, mapa);
		raiz.name = original.name + "(Clone)";
		foreach (var (de, para) in mapa.ToArray())
		{
			if (!(de is Component c)) continue;
			// Only public fields are copied, [NonSerialized] ones included, and private fields
			// keep their defaults; Unity's Instantiate copies serialized fields, private
			// [SerializeField] ones too, and skips [NonSerialized] ones.
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				f.SetValue(para, Copia(f.GetValue(c), mapa));
			if (c is Behaviour b) ((Behaviour)para).ligado = b.ligado;
		}
		raiz.transform.position = posicao;
		raiz.transform.rotation = rotacao;
		MudarAtivo(raiz, () => raiz.ativo = original.ativo);
		return raiz;
	}

	static GameObject Copiar(GameObject g, Transform pai, Dictionary<Object, Object> mapa)
	{
		var n = new GameObject(g.name) { tag = g.tag, layer = g.layer, ativo = pai != null && g.ativo };
		n.transform.parent = pai;
		mapa[g] = n;
		mapa[g.transform] = n.transform;
		foreach (var c in g.componentes.Where(c => !(c is Transform)))
		{
			var novo = (Component)Activator.CreateInstance(c.GetType());
			novo.go = n;
			n.componentes.Add(novo);
			mapa[c] = novo;
		}
		foreach (Transform f in g.transform) Copiar(f.gameObject, n.transform, mapa);
		return n;
	}

	static object Copia(object v, Dictionary<Object, Object> mapa)
	{
		if (v is Object o) return mapa.TryGetValue(o, out var m) ? m : o;
		if (v is Array a)
		{
			var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) n.SetValue(Copia(a.GetValue(i), mapa), i);
			return n;
		}
		if (v == null || !Serializavel(v.GetType())) return v;
		var novo = Activator.CreateInstance(v.GetType());
		foreach (var f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(novo, Copia(f.GetValue(v), mapa));
		return novo;
	}

	static void Fisica(float dt)
	{
		foreach (var g in Ativos())
		{
			var rb = g.GetComponent<Rigidbody>();
			if (rb == null || rb.isKinematic) continue;
			if (rb.useGravity) rb.velocity += new Vector3(0, -9.81f, 0) * dt;
			g.transform.position += rb.velocity * dt;
		}
		var colisores = Ativos().SelectMany(g => g.componentes.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
		var agora = new HashSet<(Collider, Collider)>();
		// Only pairs of enabled box colliders with at least one trigger are tested, with no
		// Rigidbody required and no push between solid boxes; Unity sends trigger messages only
		// when one of the pair has a Rigidbody.
		for (int i = 0; i < colisores.Count; i++)
			for (int j = i + 1; j < colisores.Count; j++)
				if ((colisores[i].isTrigger || colisores[j].isTrigger) && colisores[i].Sobrepoe(colisores[j]))
					agora.Add((colisores[i], colisores[j]));
		foreach (var (a, b) in agora.Except(contatos)) { EnviarATodos(a.gameObject, "OnTriggerEnter", b); EnviarATodos(b.gameObject, "OnTriggerEnter", a); }
		foreach (var (a, b) in contatos.Except(agora))
			if (a && b) { EnviarATodos(a.gameObject, "OnTriggerExit", b); EnviarATodos(b.gameObject, "OnTriggerExit", a); }
		contatos = agora;
	}

	static void Mouse()
	{
		GameObject sob = null;
		if (SobOPonteiro) sob = SobOPonteiro.activeInHierarchy ? SobOPonteiro : null;
		else if (Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hit, float.PositiveInfinity, ~4))
			sob = hit.transform.gameObject;
		if (sob != anterior)
		{
			if (anterior) EnviarATodos(anterior, "OnMouseExit");
			if (sob) EnviarATodos(sob, "OnMouseEnter");
			anterior = sob;
		}
		if (!sob) return;
		// Only OnMouseEnter, OnMouseExit, OnMouseDown and OnMouseOver are sent; Unity also sends
		// OnMouseUp, OnMouseUpAsButton and OnMouseDrag.
		if (Input.GetMouseButtonDown(0)) EnviarATodos(sob, "OnMouseDown");
		EnviarATodos(sob, "OnMouseOver");
	}
}
}
