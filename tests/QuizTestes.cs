/*
 * Plays the quiz built by CenaQuiz through simulated clicks and checks scores, colours, timers,
 * grades and the stats calls recorded by Motor. xUnit creates a new instance for each test, so the
 * constructor rebuilds the scene every time. Pedido finds the state being asked for, whether the
 * game shows its name or its capital, and Errado picks any other state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class QuizTestes : Cena
{
	readonly Jogo jogo;

	public QuizTestes() { jogo = CenaQuiz.Montar(); }

	void Clicar(string nome, int esperar = 0, float dt = 0.1f)
	{
		Passos(esperar, dt);
		Motor.SobOPonteiro = CenaQuiz.Clicavel(nome);
		Motor.PressionarMouse(0);
		// The mouse is released only after this step, so the step sees the button held down on the
		// clickable.
		Motor.Passo(dt);
		Motor.SoltarMouse(0);
	}

	Estado Pedido() => jogo.estados.First(e => e.nome == jogo.nomeAtual.text || e.capital == jogo.nomeAtual.text);

	Estado Errado() => jogo.estados.First(e => e != Pedido());

	[Fact]
	public void RodadaPorEstadoComUmErroAteANotaEAsEstatisticas()
	{
		Assert.Equal(new[] { "Button: by State", "Button: by Capital" }, CenaQuiz.Textos());
		Clicar("by State");
		var primeiro = Pedido();
		// The first answer is wrong and comes after 9 waiting steps, so the score reads 0 % and
		// the error sound plays.
		Clicar(Errado().nome, 9);
		Assert.True(jogo.tocaErro.audio.isPlaying);
		Assert.Equal("0 %", jogo.resulta.text);
		Clicar(primeiro.nome);
		Estado rapido = null;
		for (int i = 1; i < jogo.estados.Length; i++)
		{
			var pedido = Pedido();
			// Every answer waits 9 steps except the third, which is answered at once. That state
			// takes only the 0.1 click step, shown as 00:00:10, and becomes the best.
			Clicar(pedido.nome, i == 2 ? 0 : 9);
			if (i == 2) rapido = pedido;
		}
		Passos(12);

		// 83 % fits one miss in six clicks, and the Result of 80 fits four right answers in the
		// five clicks before the last.
		Assert.Equal("83 %", jogo.resulta.text);
		Assert.Equal(Color.blue, primeiro.renderer.material.color);
		Assert.All(jogo.estados.Where(e => e != primeiro), e => Assert.Equal(Color.red, e.renderer.material.color));
		Assert.All(jogo.estados, e => Assert.True(e.renderer.enabled));
		Assert.Equal("Good", jogo.nota.text);
		Assert.Equal(rapido.nome, jogo.best.text);
		Assert.Equal("00:00:10", jogo.bestTime.text);
		Assert.Contains("kongregate.stats.submit(\"" + rapido.nome + "(ms)\",10)", Motor.Chamadas);
		Assert.Contains("kongregate.stats.submit(\"all\",10)", Motor.Chamadas);
		// Fim sends the accuracy that stood before the last click.
		Assert.Contains("kongregate.stats.submit(\"Result\",80)", Motor.Chamadas);
		Assert.Equal(jogo.estados.Length + 3, Motor.Chamadas.Count);
		Assert.Equal("by Capital", jogo.botaoFinalTexto.text);

		Clicar("by Capital");
		Assert.Contains(jogo.estados, e => e.capital == jogo.nomeAtual.text);
		Assert.Equal("100 %", jogo.resulta.text);
		Assert.False(jogo.finalmente.activeSelf);
	}

	[Fact]
	public void QuartoErroPintaDeBrancoEAindaSeResponde()
	{
		Clicar("by Capital");
		var pedido = Pedido();
		// Three wrong capitals for the same request turn it white but leave it answerable.
		// Answering it then scores nothing and moves on, leaving 1 right in 4 clicks, which is 25
		// %.
		for (int i = 0; i < 3; i++) Clicar(Errado().capital);
		Passos(11);
		Assert.Equal(Color.white, pedido.renderer.material.color);
		Assert.True(pedido.renderer.enabled);

		Clicar(pedido.capital);

		Assert.Equal(0, jogo.pontos);
		Assert.NotEqual(pedido.capital, jogo.nomeAtual.text);
		Assert.Equal("25 %", jogo.resulta.text);
	}

	[Fact]
	public void RelogioContaMinutosECentesimos()
	{
		Clicar("by State");
		// The timer reads minutes, seconds and hundredths. 119 steps of 0.5 give 59.5, shown as
		// 00:59:50. One more 0.5 step reaches 60, shown as 01:00:00, and a further 1.25 gives
		// 01:01:25.
		Passos(119, 0.5f);
		Assert.Equal("00:59:50", jogo.timer.text);
		Passos(1, 0.5f);
		Assert.Equal("01:00:00", jogo.timer.text);
		Passos(1, 1.25f);
		Assert.Equal("01:01:25", jogo.timer.text);
	}

	[Fact]
	public void MelhorTempoAbaixoDeUmDecimoTemDoisDigitos()
	{
		// Every click uses 0.05 steps, so the best time is five hundredths, shown with two digits
		// as 05. No misses gives Perfect!!!.
		Clicar("by State", 0, 0.05f);
		foreach (var _ in jogo.estados) Clicar(Pedido().nome, 0, 0.05f);

		Assert.Equal("Perfect!!!", jogo.nota.text);
		Assert.Equal("00:00:05", jogo.bestTime.text);
	}
}
