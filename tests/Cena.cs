using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene; objects are built inactive, as a scene holds them
/// before it loads, and SetActive(true) loads them.</summary>
public abstract class Cena
{
	protected Cena()
	{
		Motor.Limpar();
		PlayerPrefs.DeleteAll();
	}

	protected static GameObject Objeto(string nome = "objeto")
	{
		var g = new GameObject(nome);
		g.SetActive(false);
		return g;
	}

	protected static T Desligado<T>(GameObject g) where T : Component
	{
		var c = g.AddComponent<T>();
		if (c is Behaviour b) b.enabled = false;
		return c;
	}

	/// <summary>A main camera at z -10 looking along +z: it sees |x| up to 6.7 and |y| up to 5.</summary>
	protected static Camera Camera()
	{
		var g = new GameObject("Main Camera") { tag = "MainCamera" };
		g.transform.position = new Vector3(0, 0, -10);
		return g.AddComponent<Camera>();
	}

	protected static void Passos(int quantos, float dt = 0.1f)
	{
		for (int i = 0; i < quantos; i++) Motor.Passo(dt);
	}
}

/// <summary>A scene with one inactive object and two switched-off probes on it for triggers to switch.</summary>
public abstract class CenaComSondas : Cena
{
	protected readonly GameObject g;
	protected readonly Chave a, b;

	protected CenaComSondas()
	{
		g = Objeto();
		a = Desligado<Chave>(g);
		b = Desligado<Chave>(g);
	}
}
