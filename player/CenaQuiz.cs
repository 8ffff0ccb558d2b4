/*
 * Builds the quiz's object tree under a root that stays inactive until every part is attached, and
 * fills the Jogo controller's fields with the regions, menu, round texts, end screen, highlight
 * and sounds. While building, it records each TextMesh in textos and each region and button in
 * clicaveis. Clicavel and Textos read only those two lists, so Montar must run before either is
 * used. Each Montar clears both lists, so a second call leaves the earlier objects in the scene
 * but no longer findable or printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The quiz scene, wired as the Unity scene wires it, with blank art: the map's regions, the menu's
/// two start buttons, the round's texts and prompt, the end screen and its button, sounds and fade.
/// </summary>
public static class CenaQuiz
{
	/// <summary>
	/// Each row is a state and its capital; the row count, five, sizes jogo.estados and the map.
	/// </summary>
	static readonly string[,] regioes =
	{
		{ "Amazonas", "Manaus" }, { "Bahia", "Salvador" }, { "Pernambuco", "Recife" },
		{ "Minas Gerais", "Belo Horizonte" }, { "Rio Grande do Sul", "Porto Alegre" },
	};

	static readonly List<TextMesh> textos = new List<TextMesh>();
	/// <summary>
	/// Regions come first, then buttons in creation order; Clicavel returns the first active match,
	/// so a region wins over a button with the same name.
	/// </summary>
	static readonly List<GameObject> clicaveis = new List<GameObject>();

	public static Jogo Montar()
	{
		textos.Clear();
		clicaveis.Clear();
		var cena = new GameObject("Cena");
		// The root is built inactive and switched on only after every field below is set.
		cena.SetActive(false);
		var controle = Filho("Controle", cena);
		var jogo = controle.AddComponent<Jogo>();

		var mapa = Filho("Mapa", cena);
		jogo.estados = new Estado[regioes.GetLength(0)];
		for (int i = 0; i < jogo.estados.Length; i++)
		{
			// Regions lie on a zigzag: for i = 0..4, x is -6, -3, 0, 3, 6 and y is 0, 2, 0, 2, 0.
			var regiao = Filho(regioes[i, 0], mapa, i * 3 - 6, i % 2 * 2);
			regiao.AddComponent<MeshRenderer>();
			regiao.AddComponent<BoxCollider>();
			var estado = Desligado<Estado>(regiao);
			estado.nome = regioes[i, 0];
			estado.capital = regioes[i, 1];
			estado.jogo = jogo;
			// Each region gets two disabled colour changers: grey in resetCor and white in
			// mudarCor.
			estado.resetCor = Cor(regiao, new Color(0.5f, 0.5f, 0.5f));
			estado.mudarCor = Cor(regiao, Color.white);
			estado.click = regiao.AddComponent<LigarAoClicar>();
			estado.click.temp = 1;
			jogo.estados[i] = estado;
			clicaveis.Add(regiao);
		}

		jogo.menu = Filho("Menu", cena);
		Botao("by State", jogo.menu, jogo).modo = 0;
		Botao("by Capital", jogo.menu, jogo).modo = 1;

		jogo.jogo = Filho("Rodada", cena);
		jogo.timer = Texto("Timer", jogo.jogo);
		jogo.nomeAtual = Texto("Prompt", jogo.jogo);
		jogo.piscar = Desligado<Transformar>(jogo.nomeAtual.gameObject);
		jogo.piscar.mover = jogo.piscar.rodar = false;
		// The pulse has two steps of 0.15 each, using empty children of the round scaled 1.3 and
		// then 1, with mover and rodar turned off.
		jogo.piscar.destino = new[] { Passo("Pulse", jogo.jogo, 1.3f), Passo("Rest", jogo.jogo, 1) };
		// Accuracy hangs from the root, not from the round, so it stays active when the round
		// object is switched off.
		jogo.resulta = Texto("Accuracy", cena);

		jogo.finalmente = Filho("End", cena);
		jogo.nota = Texto("Grade", jogo.finalmente);
		jogo.best = Texto("Fastest", jogo.finalmente);
		jogo.bestTime = Texto("Fastest time", jogo.finalmente);
		// The end button starts with empty text, which is set later through botaoFinalTexto; while
		// its text is empty and it is active, a blank line given to Clicavel names it.
		jogo.botaoFinal = Botao("", jogo.finalmente, jogo);
		jogo.botaoFinalTexto = jogo.botaoFinal.GetComponent<TextMesh>();
		jogo.especial = Filho("Highlight", cena);
		jogo.especial.AddComponent<MeshRenderer>();

		var sons = Filho("Sounds", cena);
		jogo.samba = Som("Samba", sons, true);
		jogo.onda = Som("Wave", sons, false);
		jogo.tocaAcerto = Som("Right", sons, false);
		jogo.tocaErro = Som("Wrong", sons, false);
		jogo.tocaFim = Som("End", sons, false);

		jogo.melhor.recorde = 999;
		jogo.fade = Desligado<Fade>(controle);
		controle.AddComponent<Menu>().jogo = jogo;
		// The controller loads last, once the regions' clicks have taken their Estado.
		controle.transform.parent = cena.transform;
		cena.SetActive(true);
		return jogo;
	}

	/// <summary>The active region or button that a line names: a region by its state or capital, a
	/// button by its text; null when none.</summary>
	public static GameObject Clicavel(string linha)
	{
		// Matching is ordinal and ignores case after trimming, so " recife " finds the Pernambuco
		// region; buttons match on their current text, and inactive objects are skipped.
		string nome = linha.Trim();
		bool Chama(string texto) => string.Equals(texto, nome, StringComparison.OrdinalIgnoreCase);
		return clicaveis.FirstOrDefault(g => g.activeInHierarchy && (g.GetComponent<Estado>() is Estado e
			? Chama(e.nome) || Chama(e.capital)
			: Chama(g.GetComponent<TextMesh>().text)));
	}

	/// <summary>The texts that are on screen now, as "name: text".</summary>
	public static IEnumerable<string> Textos() =>
		textos.Where(t => t.gameObject.activeInHierarchy).Select(t => t.name + ": " + t.text);

	static GameObject Filho(string nome, GameObject pai, float x = 0, float y = 0)
	{
		var g = new GameObject(nome);
		// The position is set after parenting and is a world position; it equals the local one
		// only because every parent built here sits at the origin.
		g.transform.parent = pai.transform;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static T Desligado<T>(GameObject g) where T : Behaviour
	{
		// The component is added and then disabled, so it stays off until something enables it.
		var c = g.AddComponent<T>();
		c.enabled = false;
		return c;
	}

	static TextMesh Texto(string nome, GameObject pai, string texto = "")
	{
		var t = Filho(nome, pai).AddComponent<TextMesh>();
		t.text = texto;
		// Every text made here, button labels included, is listed for Textos.
		textos.Add(t);
		return t;
	}

	static MudarCorDoMaterial Cor(GameObject regiao, Color cor)
	{
		var c = Desligado<MudarCorDoMaterial>(regiao);
		c.tipo = "Color";
		c.cor = cor;
		return c;
	}

	static Jogar Botao(string texto, GameObject pai, Jogo jogo)
	{
		var b = Texto("Button", pai, texto).gameObject;
		var jogar = Desligado<Jogar>(b);
		jogar.jogo = jogo;
		// The click component is given this Jogar as its only component.
		b.AddComponent<LigarAoClicar>().componentes = new Component[] { jogar };
		clicaveis.Add(b);
		return jogar;
	}

	static Destino Passo(string nome, GameObject pai, float escala)
	{
		var p = Filho(nome, pai);
		p.transform.localScale = Vector3.one * escala;
		return new Destino { destino = p.transform, duracao = 0.15f };
	}

	static TocarSom Som(string nome, GameObject pai, bool loop)
	{
		var g = Filho(nome, pai);
		g.AddComponent<AudioSource>();
		var som = Desligado<TocarSom>(g);
		som.loop = loop;
		return som;
	}
}
