/*
 * Checks Contador through Placar, which builds an inactive object holding a Contador with a given
 * limit and loop flag, plus a switched-off AddConta aimed at it with step soma; each Somar
 * re-enables AddConta, which is expected to add soma once. The cases cover stopping at the limit,
 * looping, a step that jumps over the limit, the MostrarConta text with a prefix or a suffix, and
 * the Highscore kept in PlayerPrefs, which only rises.
 */
using UnityEngine;
using Xunit;

public class ContadorTestes : Cena
{
	Contador contador;
	AddConta add;

	GameObject Placar(float limite, bool loop, float soma = 1)
	{
		var g = Objeto();
		contador = g.AddComponent<Contador>();
		contador.limite = limite;
		contador.loop = loop;
		add = Desligado<AddConta>(g);
		add.contador = contador;
		add.soma = soma;
		return g;
	}

	void Somar(int vezes)
	{
		// Setting enabled to true sends OnEnable only when the script was last told it is off, so
		// each pass counts once only if AddConta switches itself off after adding.
		for (int i = 0; i < vezes; i++) add.enabled = true;
	}

	[Fact]
	public void PontosChegamAoLimiteMostramOValorEGuardamORecorde()
	{
		var g = Placar(3, false);
		var top = Desligado<Highscore>(g);
		var config = Desligado<ConfigHighscore>(g);
		config.top = top;
		config.pontos = contador;
		contador.ligar = config;
		var mostrar = Desligado<MostrarConta>(g);
		mostrar.textMesh = g.AddComponent<TextMesh>();
		mostrar.texto = "Pontos: ";
		mostrar.contador = contador;
		// A stored record of 2 is below the 3 that will be reached, so it should be replaced.
		PlayerPrefs.SetInt("Highscore", 2);
		g.SetActive(true);

		Somar(3);
		mostrar.enabled = true;

		Assert.Equal("Pontos: 3", mostrar.textMesh.text);
		Assert.False(contador.enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("Highscore"));
		// The counter switched itself off at the limit, so one more addition leaves it at 3.
		Somar(1);
		Assert.Equal(3, contador.valor);
	}

	[Fact]
	public void LoopRecomecaDoOriginalEResetarReligaOContador()
	{
		var g = Placar(2, true);
		// Starting at 1.7 with limit 2, one addition gives 2.7, which passes the limit without
		// equalling it, so the target stays off.
		contador.valor = 1.7f;
		var alvo = Desligado<Chave>(g);
		contador.ligar = alvo;
		g.SetActive(true);

		Somar(1);
		Assert.False(alvo.enabled);
		contador.valor = 1;
		Somar(1);
		Assert.True(alvo.enabled);
		Assert.Equal(1, contador.valor);

		// A switched-off counter ignores additions; with resetar set, AddConta is expected to
		// switch it back on, and the value stays 1.
		contador.enabled = false;
		Somar(1);
		Assert.Equal(1, contador.valor);
		add.resetar = true;
		Somar(1);
		Assert.True(contador.enabled);
		Assert.Equal(1, contador.valor);
	}

	[Fact]
	public void PassoQuePulaOLimiteNaoLiga()
	{
		var g = Placar(3, false, 2);
		var alvo = Desligado<Chave>(g);
		contador.ligar = alvo;
		g.SetActive(true);

		// From 0 with steps of 2 the value goes to 2 and then 4, never equal to the limit 3, so
		// the target is never switched on.
		Somar(2);

		Assert.Equal(4, contador.valor);
		Assert.False(alvo.enabled);
	}

	[Fact]
	public void TextoDepoisDoValorERecordeMaiorFica()
	{
		var g = Objeto();
		var c = g.AddComponent<Contador>();
		c.valor = 5;
		var mostrar = Desligado<MostrarConta>(g);
		mostrar.textMesh = g.AddComponent<TextMesh>();
		mostrar.texto = " pts";
		mostrar.antes = false;
		mostrar.contador = c;
		var top = Desligado<Highscore>(g);
		PlayerPrefs.SetInt("Highscore", 9);
		g.SetActive(true);

		mostrar.enabled = true;
		// 5 is below the stored 9, so the record stays 9, and Highscore is expected to switch
		// itself off once it has compared.
		top.totalScore = 5;
		top.enabled = true;

		Assert.Equal("5 pts", mostrar.textMesh.text);
		Assert.Equal(9, PlayerPrefs.GetInt("Highscore"));
		Assert.False(top.enabled);
	}
}
