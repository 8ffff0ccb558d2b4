/*
 * Tests the event triggers that switch the probes a and b of CenaComSondas: entering and leaving
 * trigger zones, a timer that can be cancelled, switching a script off, leaving or entering the
 * camera's view, the distance between two objects, conditions with ON and OFF lists, a switch
 * gated on a key component, and random choice without repeats. Many cases run a script again by
 * setting enabled to true, which only sends OnEnable when the script was last seen off, so these
 * scripts are expected to switch themselves off after acting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EventosTestes : CenaComSondas
{
	/// <summary>
	/// Places the object on the x axis with a box collider, solid unless gatilho is set.
	/// </summary>
	static BoxCollider Caixa(GameObject o, float x, bool gatilho = false)
	{
		o.transform.position = new Vector3(x, 0, 0);
		var c = o.AddComponent<BoxCollider>();
		c.isTrigger = gatilho;
		return c;
	}

	[Fact]
	public void CorpoQueCaiNaZonaLigaOsComponentes()
	{
		Caixa(g, 0, true);
		var colidir = g.AddComponent<LigarComponentesAoColidir>();
		colidir.componentes = new Component[] { a };
		colidir.nome = "Player";
		var outro = new GameObject("pedra") { tag = "Untagged" };
		// The rock starts 1.5 above the zone and falls into it, but its tag is Untagged rather
		// than the Player that nome asks for, so a stays off.
		Caixa(outro, 0).transform.position = new Vector3(0, 1.5f, 0);
		outro.AddComponent<Rigidbody>();
		var jogador = new GameObject("jogador") { tag = "Player" };
		Caixa(jogador, 3);
		g.SetActive(true);

		Passos(5);
		Assert.False(a.enabled);
		var corpo = jogador.AddComponent<Rigidbody>();
		corpo.useGravity = false;
		// With gravity off, the impulse toward -x carries the Player body from x 3 into the zone
		// within five steps.
		corpo.AddForce(new Vector3(-6, 0, 0), ForceMode.Impulse);
		Passos(5);
		Assert.True(a.enabled);
	}

	[Fact]
	public void TodosIgnoraOPrimeiroContatoESairPeloNome()
	{
		Caixa(g, 0, true);
		var colidir = g.AddComponent<LigarComponentesAoColidir>();
		// No nome is set here, and the first contact is expected to be ignored.
		colidir.componentes = new Component[] { a };
		var sair = g.AddComponent<LigarComponentesAoSairColisao>();
		sair.componentes = new Component[] { b };
		// tagui is matched against the object's name, bola.
		sair.tagui = "bola";
		sair.ativar = true;
		var bola = Caixa(new GameObject("bola"), 5);
		g.SetActive(true);

		// The ball is moved by its transform alone, with no Rigidbody, and contacts are still
		// expected on each step.
		bola.transform.position = Vector3.zero;
		Motor.Passo(0.1f);
		Assert.False(a.enabled);
		bola.transform.position = new Vector3(5, 0, 0);
		Motor.Passo(0.1f);
		Assert.True(b.enabled);
		bola.transform.position = Vector3.zero;
		Motor.Passo(0.1f);
		Assert.True(a.enabled);
	}

	[Fact]
	public void AposTempoLigaEDesativarAntesCancela()
	{
		var apos = Desligado<LigarComponenteAposTempo>(g);
		apos.componentes = new Component[] { a };
		apos.tempo = 1;
		g.SetActive(true);

		// Switching off at 0.5 s, before tempo 1 runs out, cancels the wait, so a is still off a
		// second later.
		apos.enabled = true;
		Passos(5);
		apos.enabled = false;
		Passos(10);
		Assert.False(a.enabled);
		apos.enabled = true;
		Passos(10);
		Assert.True(a.enabled);
		Assert.False(apos.enabled);

		// With a switched-off Chave set as chave, the test expects a, on until now, to be off
		// straight after enabling again.
		apos.chave = Desligado<Chave>(g);
		apos.enabled = true;
		Assert.False(a.enabled);
	}

	[Fact]
	public void DesativarLigaALista()
	{
		var desativar = g.AddComponent<LigarAoDesativar>();
		desativar.componentes = new Component[] { a };
		desativar.encontrar = g.AddComponent<EncontrarObjeto>();
		// The name nenhum matches no object, so EncontrarObjeto finds nothing; a should still
		// switch on when LigarAoDesativar is switched off.
		desativar.encontrar.nome = "nenhum";
		g.SetActive(true);
		Passos(2);
		Assert.False(a.enabled);

		desativar.enabled = false;

		Assert.True(a.enabled);
	}

	[Fact]
	public void SairDaVistaESerVisto()
	{
		Camera();
		// Seen from Cena's camera, g at the origin is in view and longe at x 50 is not.
		g.AddComponent<MeshRenderer>();
		var sair = g.AddComponent<LigarAoSairDaVista>();
		sair.componentes = new Component[] { a };
		var sair1 = g.AddComponent<LigarAoSairDaVista1>();
		sair1.componentes = new Component[] { b };
		var longe = Objeto("longe");
		longe.transform.position = new Vector3(50, 0, 0);
		longe.AddComponent<MeshRenderer>();
		var c = Desligado<Chave>(longe);
		var d = Desligado<Chave>(longe);
		longe.AddComponent<LigarAoSerVisto>().componentes = new Component[] { c };
		var poll = longe.AddComponent<LigarComponentesAoSairDeVista>();
		poll.componentes = new Component[] { d };
		g.SetActive(true);
		longe.SetActive(true);

		Passos(2);
		// d is switched on because longe starts out of view, and its poller then switches itself
		// off.
		Assert.False(a.enabled || b.enabled || c.enabled);
		Assert.True(d.enabled);
		Assert.False(poll.enabled);
		// The objects swap places: g leaves the view, so both leave triggers fire and switch off,
		// and longe comes into view and switches c on.
		g.transform.position = new Vector3(0, 50, 0);
		longe.transform.position = Vector3.zero;
		Motor.Passo(0.1f);
		Assert.True(a.enabled && b.enabled && c.enabled);
		Assert.False(sair.enabled || sair1.enabled);
	}

	[Fact]
	public void NaDistanciaSoLigaLonge()
	{
		var outro = Objeto("outro");
		var eu = g.AddComponent<EncontrarObjeto>();
		eu.objeto = g;
		var ele = g.AddComponent<EncontrarObjeto>();
		ele.objeto = outro;
		var dist = Desligado<LigarComponentesNaDistancia>(g);
		dist.eu = eu;
		dist.outro = ele;
		dist.componentes = new Component[] { a };
		g.SetActive(true);

		// At distance 5 a stays off and at 9 it switches on; switching dist off and on again
		// re-runs the check.
		outro.transform.position = new Vector3(5, 0, 0);
		dist.enabled = true;
		Assert.False(a.enabled);
		dist.enabled = false;
		outro.transform.position = new Vector3(9, 0, 0);
		dist.enabled = true;
		Assert.True(a.enabled);
	}

	[Fact]
	public void LigarSeEscolheONOuOFFDepoisDeEsperar()
	{
		var evento = Desligado<Chave>(g);
		var chave = Objeto("chave");
		var se = Desligado<LigarSe>(g);
		// The event is a switched-off Chave and the key object is inactive, so once esperar 0.5
		// has passed (eight steps make 0.8 s) the OFF list fires.
		se.eventos = new Behaviour[] { evento };
		se.chaves = new[] { chave };
		se.componentesON = new Component[] { a };
		se.componentesOFF = new Component[] { b };
		se.esperar = 0.5f;
		g.SetActive(true);

		se.enabled = true;
		Passos(8);
		Assert.True(b.enabled);
		Assert.False(a.enabled);
		b.enabled = false;
		// Activating the key object makes the ON list fire instead, and LigarSe then switches
		// itself off.
		chave.SetActive(true);
		se.enabled = true;
		Passos(8);
		Assert.True(a.enabled);
		Assert.False(b.enabled);
		Assert.False(se.enabled);

		a.enabled = false;
		// With no wait and durar 0.3, a is on after a single step.
		se.esperar = 0;
		se.durar = 0.3f;
		se.enabled = true;
		Motor.Passo(0.1f);
		Assert.True(a.enabled);
	}

	[Fact]
	public void LigarSeExecutePreparaOAvo()
	{
		var avo = Objeto("avo");
		var manter = avo.AddComponent<LigarAoManterPressionado>();
		manter.componentes = new Component[] { a, b };
		var pai = new GameObject("pai");
		pai.transform.parent = avo.transform;
		g.transform.parent = pai.transform;
		var se = g.AddComponent<LigarSe>();
		se.execute = true;
		se.componentesON = new Component[] { b };
		// avo must be activated first: g's activeInHierarchy looks up through pai to avo, so
		// activating g under an inactive avo would give g's scripts no Awake.
		avo.SetActive(true);
		g.SetActive(true);

		// LigarSe with execute is expected to append to the grandparent's list a switched-off
		// LigarComponenteAposTempo holding componentesON, and then clear execute.
		var apos = (LigarComponenteAposTempo)manter.componentes[2];
		Assert.Equal(new Component[] { a, b, apos }, manter.componentes);
		Assert.Equal(new Component[] { b }, apos.componentes);
		Assert.False(apos.enabled);
		Assert.False(se.execute);
	}

	[Fact]
	public void InterruptorLigaSeAChaveExiste()
	{
		var chave = g.AddComponent<Chave>();
		var interruptor = Desligado<Interruptor>(g);
		interruptor.componentes = new Component[] { a, b };
		interruptor.chave = chave;
		g.SetActive(true);

		interruptor.enabled = true;
		Assert.True(a.enabled && b.enabled);
		Assert.False(interruptor.enabled);
		// Destroy takes effect at once here, so the key already counts as missing, and re-enabling
		// is expected to switch a and b off.
		Object.Destroy(chave);
		interruptor.enabled = true;
		Assert.False(a.enabled || b.enabled);
	}

	[Fact]
	public void AleatorioSemRepetirEsvaziaEOsObjetosReenchem()
	{
		var c = Desligado<Chave>(g);
		var liga = Desligado<LigarAleatorio>(g);
		liga.componentes = new Behaviour[] { a, b, c };
		liga.naoRepetir = true;
		var filhos = new[] { new GameObject("x"), new GameObject("y") };
		var ativa = Desligado<AtivarAleatorio>(g);
		ativa.objetos = filhos;
		ativa.ativar = false;
		ativa.naoRepetir = true;
		g.SetActive(true);

		// Each enable picks one probe not yet chosen: two enables light two probes, and the third
		// lights the last and empties atual.
		liga.enabled = true;
		liga.enabled = true;
		Assert.Equal(2, new[] { a, b, c }.Count(x => x.enabled));
		liga.enabled = true;
		Assert.Empty(liga.atual);
		Assert.True(a.enabled && b.enabled && c.enabled);

		// With ativar false each pick deactivates an object, so two picks deactivate both x and y,
		// which start active.
		ativa.enabled = true;
		ativa.enabled = true;
		Assert.All(filhos, f => Assert.False(f.activeSelf));
		filhos[0].SetActive(true);
		// With the list emptied, the next enable is expected only to refill it, so the reactivated
		// x stays on; the two enables after that switch both off again.
		ativa.enabled = true;
		Assert.True(filhos[0].activeSelf);
		ativa.enabled = true;
		ativa.enabled = true;
		Assert.All(filhos, f => Assert.False(f.activeSelf));
	}
}
