// Stand-in for UnityEngine's modules that src/ calls (rendering, physics, camera, input, audio,
// animation, GUI, application, preferences), part of the plain UnityEngine stand-in: each keeps its
// values and does the plain work described in the README; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
public static class Time
{
	internal static double tempo;
	public static float deltaTime;
	public static int frameCount;
}

public static class Debug
{
	public static void Log(object mensagem) => Console.WriteLine(mensagem);
}

public class Texture : Object { }
public class Texture2D : Texture { }
public class AudioClip : Object { }

/// <summary>Colours by property name; "_Color" is color.</summary>
public class Material : Object
{
	readonly Dictionary<string, Color> cores = new Dictionary<string, Color> { ["_Color"] = Color.white };
	public Texture mainTexture;
	public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
	public Color GetColor(string propriedade) => cores.TryGetValue(propriedade, out var c) ? c : Color.black;
	public void SetColor(string propriedade, Color cor) => cores[propriedade] = cor;
}

public class Renderer : Component
{
	Material proprio;
	internal bool visto;
	public bool enabled = true;
	public Material material { get => proprio ??= new Material(); set => proprio = value; }

	/// <summary>Enabled, active and inside the main camera's view.</summary>
	public bool isVisible => enabled && gameObject.activeInHierarchy && Camera.main && Camera.main.Ve(transform.position);
}

public class MeshRenderer : Renderer { }

public class TextMesh : Component
{
	public string text;
}

public class Collider : Component
{
	public bool enabled = true;
	public bool isTrigger;
}

public class BoxCollider : Collider
{
	public Vector3 center;
	public Vector3 size = Vector3.one;

	Vector3 Local(Vector3 p)
	{
		Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position), s = transform.lossyScale;
		return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z) - center;
	}

	/// <summary>Distance along the ray to the box, or -1.</summary>
	internal float Cruzar(Ray raio)
	{
		Vector3 o = Local(raio.origin), d = Local(raio.origin + raio.direction) - o;
		float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, mm = { size.x / 2, size.y / 2, size.z / 2 };
		// Entry starts at 0, so a ray whose origin is inside a box hits it at distance 0; Unity's
		// Raycast does not detect colliders that contain its origin.
		double entra = 0, sai = double.PositiveInfinity;
		for (int i = 0; i < 3; i++)
		{
			if (Math.Abs(dd[i]) < 1e-9) { if (Math.Abs(oo[i]) > mm[i]) return -1; continue; }
			double a = (-mm[i] - oo[i]) / dd[i], b = (mm[i] - oo[i]) / dd[i];
			entra = Math.Max(entra, Math.Min(a, b));
			sai = Math.Min(sai, Math.Max(a, b));
		}
		return entra <= sai ? (float)entra : -1;
	}

	internal (Vector3 min, Vector3 max) Caixa()
	{
		var cantos = new List<Vector3>();
		foreach (int x in new[] { -1, 1 }) foreach (int y in new[] { -1, 1 }) foreach (int z in new[] { -1, 1 })
			cantos.Add(transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center + Vector3.Scale(size / 2, new Vector3(x, y, z))));
		return (new Vector3(cantos.Min(c => c.x), cantos.Min(c => c.y), cantos.Min(c => c.z)), new Vector3(cantos.Max(c => c.x), cantos.Max(c => c.y), cantos.Max(c => c.z)));
	}

	internal bool Sobrepoe(BoxCollider outro)
	{
		var (a, b) = (Caixa(), outro.Caixa());
		return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
	}
}

public class Rigidbody : Component
{
	public Vector3 velocity;
	public float mass = 1;
	public bool useGravity = true;
	public bool isKinematic;
	public bool freezeRotation;

	public Vector3 position { get => transform.position; set => transform.position = value; }
	/// <summary>
	/// MovePosition moves the transform at once, and AddForce changes velocity immediately using
	/// the frame's deltaTime; Unity applies both in the next physics step.
	/// </summary>
	public void MovePosition(Vector3 p) => transform.position = p;
	public void Sleep() => velocity = Vector3.zero;
	public void AddForce(Vector3 forca, ForceMode modo) => velocity += forca / mass * (modo == ForceMode.Impulse ? 1 : Time.deltaTime);
}

public static class Physics
{
	/// <summary>Nearest enabled box collider of an active object in the layer mask.</summary>
	public static bool Raycast(Ray raio, out RaycastHit hit, float distancia, int mascara)
	{
		hit = default;
		float melhor = distancia;
		foreach (var c in Motor.Ativos().Where(g => (mascara & (1 << g.layer)) != 0).SelectMany(g => g.componentes.OfType<BoxCollider>()))
		{
			float d = c.enabled ? c.Cruzar(raio) : -1;
			if (d < 0 || d > melhor) continue;
			melhor = d;
			hit = new RaycastHit { point = raio.origin + raio.direction * d, distance = d, collider = c };
		}
		return hit.collider;
	}
}

/// <summary>An orthographic camera looking along its forward axis.</summary>
public class Camera : Behaviour
{
	public float orthographicSize = 5;

	public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

	float Largura => orthographicSize * Screen.width / Screen.height;

	public Ray ScreenPointToRay(Vector3 tela)
	{
		var local = new Vector3((tela.x / Screen.width * 2 - 1) * Largura, (tela.y / Screen.height * 2 - 1) * orthographicSize, 0);
		return new Ray(transform.position + transform.rotation * local, transform.rotation * Vector3.forward);
	}

	/// <summary>
	/// Only the object's position is tested against the main camera's box, with no near or far
	/// limit and no other camera; Unity's Renderer.isVisible counts any camera and the object's
	/// bounds.
	/// </summary>
	internal bool Ve(Vector3 p)
	{
		Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
		return l.z >= 0 && Math.Abs(l.x) <= Largura && Math.Abs(l.y) <= orthographicSize;
	}
}

public static class Screen
{
	public static int width = 1024, height = 768;
	public static bool fullScreen;
}

public static class GUI
{
	/// <summary>
	/// This draws nothing, unlike Unity's GUI.DrawTexture.
	/// </summary>
	public static void DrawTexture(Rect posicao, Texture imagem) { }
}

public enum EventType { MouseDown, MouseUp, KeyDown, KeyUp, Repaint }

public class Event
{
	public static Event current;
	public EventType type;
	public int button;
	public KeyCode keyCode;
}

public enum KeyCode
{
	None, Backspace, Tab, Return, Escape, Space,
	Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
	A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
	UpArrow, DownArrow, RightArrow, LeftArrow
}

public static class Input
{
	internal static readonly HashSet<KeyCode> apertadas = new HashSet<KeyCode>(), seguradas = new HashSet<KeyCode>();
	internal static readonly HashSet<int> botoes = new HashSet<int>(), botoesApertados = new HashSet<int>();
	internal static Vector3 posicao;

	public static Vector3 mousePosition => posicao;
	public static bool GetKeyDown(KeyCode tecla) => apertadas.Contains(tecla);
	public static bool GetMouseButton(int botao) => botoes.Contains(botao);
	public static bool GetMouseButtonDown(int botao) => botoesApertados.Contains(botao);
}

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public float volume = 1;
	public bool loop;
	public bool isPlaying;
	/// <summary>
	/// isPlaying becomes true even with no clip and never returns to false; in Unity it stays false
	/// without a clip and turns false when a non-looping clip finishes.
	/// </summary>
	public void Play() => isPlaying = true;
}

public class AudioListener : Behaviour
{
	public static float volume = 1;
}

public class Animation : Behaviour
{
	string tocando;
	public void CrossFade(string clipe) => tocando = clipe;
	/// <summary>
	/// This is true for whatever name was last cross-faded, even one with no clip; Unity's
	/// Animation reports false for a clip it does not hold.
	/// </summary>
	public bool IsPlaying(string clipe) => tocando == clipe;
}

public enum SystemLanguage { Chinese, Dutch, English, French, German, Italian, Japanese, Portuguese, Russian, Spanish, Unknown }

public static class Application
{
	public static int loadedLevel;
	public static string loadedLevelName = "";

	/// <summary>From the system's UI culture, e.g. LANG=pt_BR gives Portuguese.</summary>
	public static SystemLanguage systemLanguage
	{
		get
		{
			var cultura = CultureInfo.CurrentUICulture;
			while (!cultura.IsNeutralCulture && cultura.Parent != cultura && cultura.Parent != CultureInfo.InvariantCulture) cultura = cultura.Parent;
			return Enum.TryParse(cultura.EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
		}
	}

	public static void LoadLevel(string nome) { loadedLevelName = nome; Carregar(); }
	public static void LoadLevel(int indice) { loadedLevel = indice; loadedLevelName = ""; Carregar(); }

	/// <summary>There are no scenes: loading destroys every root object that DontDestroyOnLoad did not keep.</summary>
	static void Carregar()
	{
		foreach (var g in Motor.objetos.ToArray()) if (g && g.transform.parent == null && !g.eterno) Object.Destroy(g);
	}

	/// <summary>The hosting page: the call is printed and kept in Motor.Chamadas.</summary>
	public static void ExternalCall(string funcao, params object[] args) =>
		Pagina(funcao + "(" + string.Join(",", args.Select(a => System.Text.Json.JsonSerializer.Serialize(a))) + ")");

	public static void ExternalEval(string script) => Pagina(script);

	static void Pagina(string chamada)
	{
		Motor.Chamadas.Add(chamada);
		Console.WriteLine(chamada);
	}

	/// <summary>Writes a blank greyscale PNG the size of the screen times tamanho: nothing is rendered.</summary>
	public static void CaptureScreenshot(string arquivo, int tamanho)
	{
		int n = Math.Max(1, tamanho), w = Screen.width * n, h = Screen.height * n;
		var dados = new MemoryStream();
		using (var z = new ZLibStream(dados, CompressionLevel.Fastest, true))
			for (int y = 0; y < h; y++) z.Write(new byte[w + 1]);
		var png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		var cabeca = new byte[13];
		System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(cabeca, w);
		System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(cabeca.AsSpan(4), h);
		cabeca[8] = 8;
		Bloco(png, "IHDR", cabeca);
		Bloco(png, "IDAT", dados.ToArray());
		Bloco(png, "IEND", new byte[0]);
		File.WriteAllBytes(arquivo, png.ToArray());
	}

	static void Bloco(Stream s, string tipo, byte[] dados)
	{
		var corpo = System.Text.Encoding.ASCII.GetBytes(tipo).Concat(dados).ToArray();
		var b = new byte[4];
		System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(b, dados.Length);
		s.Write(b);
		s.Write(corpo);
		uint crc = 0xFFFFFFFF;
		foreach (byte x in corpo)
		{
			crc ^= x;
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
		}
		System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(b, ~crc);
		s.Write(b);
	}
}

/// <summary>Kept in memory for the run.</summary>
public static class PlayerPrefs
{
	static readonly Dictionary<string, int> valores = new Dictionary<string, int>();
	public static int GetInt(string chave) => valores.TryGetValue(chave, out var v) ? v : 0;
	public static void SetInt(string chave, int valor) => valores[chave] = valor;
	public static void DeleteAll() => valores.Clear();
}
}
