/*
 * Tests the input triggers, each aimed through Gatilho at the probe a or b of CenaComSondas and
 * expected to switch it on. The cases cover clicks hit-tested through the camera or forced with
 * Motor.SobOPonteiro, the pointer entering and leaving, press and hold with repeat, a delayed
 * press anywhere, key and mouse-button presses, and key release with a re-arm time. Every press or
 * release is followed by a Motor.Passo so that the scripts see it.
 */
using UnityEngine;
using Xunit;

public class EntradaTestes : CenaComSondas
{
	T Gatilho<T>(params Component[] componentes) where T : MonoBehaviour
	{
		var t = g.AddComponent<T>();
		// The list is set by reflection because each trigger type declares its own public
		// componentes field; for a type without one, GetField returns null and the call throws.
		typeof(T).GetField("componentes").SetValue(t, componentes);
		return t;
	}

	static void Clique(int botao = 0)
	{
		// The button is held for one 0.1 s step; the release is only seen on whatever step comes
		// next.
		Motor.PressionarMouse(botao);
		Motor.Passo(0.1f);
		Motor.SoltarMouse(botao);
	}

	static void Tecla(KeyCode tecla)
	{
		Motor.Pressionar(tecla);
		Motor.Passo(0.1f);
		Motor.Soltar(tecla);
		Motor.Passo(0.1f);
	}

	[Fact]
	public void CliqueNoObjetoSobOPonteiroLigaOsComponentes()
	{
		Camera();
		g.AddComponent<BoxCollider>();
		Gatilho<LigarAoClicar>(a);
		g.SetActive(true);

		// Cena's camera looks at the origin, so the screen centre 512, 384 hits the box on g,
		// while 900, 384 lands to its right and misses.
		Motor.Ponteiro = new Vector3(900, 384);
		Clique();
		Assert.False(a.enabled);
		Motor.Ponteiro = new Vector3(512, 384);
		Clique();
		Assert.True(a.enabled);
	}

	[Fact]
	public void CliqueSemPermanenteValeUmaVez()
	{
		Gatilho<LigarAoClicar>(a).permanente = false;
		g.SetActive(true);
		// Setting SobOPonteiro names the object under the pointer directly, so this test needs no
		// camera or collider.
		Motor.SobOPonteiro = g;

		Clique();
		a.enabled = false;
		// With permanente off the trigger fires only once, so the second click leaves a off.
		Clique();

		Assert.False(a.enabled);
	}

	[Fact]
	public void EntrarLigaSoSeAtivoESairLigaSempre()
	{
		var entra = Gatilho<LigarAoMouseIn>(a);
		var sai = g.AddComponent<LigarAoMouseOut>();
		sai.componentes = new Component[] { b };
		sai.enabled = false;
		g.SetActive(true);

		// A switched-off LigarAoMouseIn ignores the pointer entering, while LigarAoMouseOut is
		// expected to fire on leaving even though it was switched off before g was activated.
		entra.enabled = false;
		Motor.SobOPonteiro = g;
		Motor.Passo(0.1f);
		Assert.False(a.enabled);
		// Pointing at another object counts as leaving g.
		Motor.SobOPonteiro = new GameObject("fora");
		Motor.Passo(0.1f);
		Assert.True(b.enabled);
		entra.enabled = true;
		Motor.SobOPonteiro = g;
		Motor.Passo(0.1f);
		Assert.True(a.enabled);
	}

	[Fact]
	public void ManterPressionadoRepeteAposODelay()
	{
		var manter = Gatilho<LigarAoManterPressionado>(a);
		manter.delay = 1;
		manter.permanente = true;
		g.SetActive(true);
		Motor.SobOPonteiro = g;

		Motor.PressionarMouse(0);
		// The first press fires at once; with delay 1 a repeat needs more than a second of
		// holding, so 0.6 s after the press is too soon and 1.2 s is enough.
		Motor.Passo(0.1f);
		Assert.True(a.enabled);
		a.enabled = false;
		Passos(5);
		Assert.False(a.enabled);
		Passos(6);
		Assert.True(a.enabled);
		Motor.SoltarMouse(0);
		a.enabled = false;
		// After the release no repeat comes within 1.2 s.
		Passos(12);
		Assert.False(a.enabled);
	}

	[Fact]
	public void PressionarEmQualquerLugarLigaDepoisDoTempo()
	{
		var pressionar = Gatilho<LigarAoPressionar>(a);
		g.SetActive(true);

		Clique();
		// Counting the click's own step, a is still off 1.9 s after the press and on by 2.1 s,
		// after which the trigger switches itself off.
		Passos(18);
		Assert.False(a.enabled);
		Passos(2);
		Assert.True(a.enabled);
		Assert.False(pressionar.enabled);
	}

	[Fact]
	public void TeclaBotaoQualquerChaveEDurar()
	{
		var tecla = Gatilho<LigarAoPressionarTecla>(a);
		tecla.teclas = new[] { KeyCode.A };
		tecla.mouse = 1;
		tecla.permanente = true;
		g.SetActive(true);

		// Key B and the left button match neither teclas A nor mouse 1.
		Tecla(KeyCode.B);
		Clique(0);
		Passos(2);
		Assert.False(a.enabled);
		Tecla(KeyCode.A);
		Assert.True(a.enabled);
		a.enabled = false;
		Clique(1);
		Passos(1);
		Assert.True(a.enabled);

		a.enabled = false;
		// teclaNome any is expected to accept a key that is not in teclas.
		tecla.teclaNome = "any";
		Tecla(KeyCode.B);
		Assert.True(a.enabled);

		tecla.teclaNome = "0";
		tecla.durar = 0.3f;
		a.enabled = false;
		Tecla(KeyCode.A);
		Assert.True(a.enabled);

		tecla.chave = Desligado<Chave>(g);
		// Switching the trigger off and on again re-runs OnEnable, now with a switched-off Chave
		// as chave; the test expects a, on until now, to be off straight after.
		tecla.enabled = false;
		tecla.enabled = true;
		Assert.False(a.enabled);
	}

	[Fact]
	public void SoltarTeclaOuBotaoERearmaDepoisDoTempo()
	{
		var soltar = Gatilho<LigarAoSoltarTecla>(a);
		soltar.teclas = new[] { KeyCode.A };
		soltar.tempo = 1;
		soltar.permanente = true;
		g.SetActive(true);

		Motor.Pressionar(KeyCode.A);
		Motor.Passo(0.1f);
		// Holding A down is not a release, so nothing fires yet.
		Assert.False(a.enabled);
		Tecla(KeyCode.A);
		Assert.True(a.enabled);
		a.enabled = false;
		// A second release within tempo 1 of the first is ignored; after ten more steps the
		// trigger is armed again.
		Tecla(KeyCode.A);
		Assert.False(a.enabled);
		Passos(10);
		Tecla(KeyCode.A);
		Assert.True(a.enabled);

		soltar.mouse = 0;
		soltar.permanente = false;
		a.enabled = false;
		Passos(11);
		// Clique does not step after releasing the button, so the extra step lets the release be
		// seen; with permanente off the trigger then switches itself off.
		Clique();
		Motor.Passo(0.1f);
		Assert.True(a.enabled);
		Assert.False(soltar.enabled);
	}
}
