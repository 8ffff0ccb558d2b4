using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// Plays the quiz from typed lines: the frame loop runs on real time; on the menu a line picks a
/// start button, in a round it names the region to click, at the end it clicks the final button.
/// After each line the texts on screen are printed; the page's calls print as they are made.
/// </summary>
public static class Program
{
	public static void Main()
	{
		CenaQuiz.Montar();
		var linhas = new BlockingCollection<string>();
		new Thread(() =>
		{
			string linha;
			while ((linha = Console.ReadLine()) != null) linhas.Add(linha);
			linhas.CompleteAdding();
		}) { IsBackground = true }.Start();
		var relogio = Stopwatch.StartNew();
		void Quadro()
		{
			Motor.Passo((float)relogio.Elapsed.TotalSeconds);
			relogio.Restart();
		}
		Quadro();
		Mostrar();
		while (!linhas.IsCompleted)
		{
			if (!linhas.TryTake(out var linha, 16))
			{
				Quadro();
				continue;
			}
			var alvo = CenaQuiz.Clicavel(linha);
			if (alvo == null)
				Console.WriteLine("No region or button is called \"" + linha.Trim() + "\".");
			else
			{
				Motor.SobOPonteiro = alvo;
				Motor.PressionarMouse(0);
				Quadro();
				Motor.SoltarMouse(0);
				Quadro();
			}
			Mostrar();
		}
	}

	static void Mostrar()
	{
		foreach (var texto in CenaQuiz.Textos()) Console.WriteLine(texto);
		Console.WriteLine();
	}
}
