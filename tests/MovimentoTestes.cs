/*
 * Drives movement components through the Cena helpers, advancing time with Passos or Motor.Passo
 * and then checking positions, rotations, scales and enabled flags. Each object is activated only
 * after its fields are set, so enable-time behaviour runs with the final settings. Para builds the
 * Destino records used by the Transformar tests, and each record points at a transform of its own.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MovimentoTestes : Cena
{
	/// <summary>
	/// Every call creates a new GameObject named ponto whose transform is the target, so a test can
	/// adjust it later, as the loop test does by rotating destino[0]; ativar is always true here
	/// and ligar is optional.
	/// </summary>
	static Destino Para(Vector3 posicao, float escala, float duracao, float espera, Behaviour ligar = null)
	{
		var p = new GameObject("ponto").transform;
		p.position = posicao;
		p.localScale = Vector3.one * escala;
		return new Destino { destino = p, duracao = duracao, espera = espera, ligar = ligar, ativar = true };
	}

	/// <summary>
	/// The first leg has duration 2 to (4,0,0) at scale 2, followed by a 0.5 wait. Ten steps in,
	/// the checks expect the halfway values: position (2,0,0) and scale 1.5. The component a is
	/// still off after 23 steps and on after 27, which brackets the end of the wait. The second leg
	/// has zero duration and lands exactly, and then t disables itself.
	/// </summary>
	[Fact]
	public void TransformarPercorreOsDestinosEsperaLigaEPara()
	{
		var g = Objeto("nave");
		var a = Desligado<Chave>(g);
		var t = g.AddComponent<Transformar>();
		t.rodar = false;
		t.destino = new[] { Para(new Vector3(4, 0, 0), 2, 2, 0.5f, a), Para(new Vector3(4, 4, 0), 1, 0, 0) };
		g.SetActive(true);

		Passos(10);
		Assert.Equal(new Vector3(2, 0, 0), g.transform.position);
		Assert.Equal(1.5f, g.transform.localScale.x, 3);
		Passos(13);
		Assert.False(a.enabled);
		Passos(4);
		Assert.True(a.enabled);
		Passos(2);
		Assert.Equal(new Vector3(4, 4, 0), g.transform.position);
		Assert.Equal(Vector3.one, g.transform.localScale);
		Assert.False(t.enabled);
	}

	/// <summary>
	/// t1 loops over two one-second legs. Its first target is rotated to 90 degrees about y so the
	/// turn can be seen, and after 24 steps t1 is still enabled with indice wrapped below 2.
	/// </summary>
	[Fact]
	public void TransformarGiraLoopEOutroAgenteMoveOutroObjeto()
	{
		var g = Objeto("nave");
		var t1 = g.AddComponent<Transformar>();
		t1.escala = false;
		t1.loop = true;
		t1.destino = new[] { Para(Vector3.zero, 1, 1, 0), Para(new Vector3(1, 0, 0), 1, 1, 0) };
		t1.destino[0].destino.eulerAngles = new Vector3(0, 90, 0);
		var carga = new GameObject("carga");
		var outro = g.AddComponent<EncontrarObjeto>();
		outro.objeto = carga;
		var t2 = Desligado<Transformar>(g);
		t2.outro = outro;
		t2.destino = new[] { Para(new Vector3(0, 3, 0), 1, 0, 0) };
		g.SetActive(true);

		Passos(4);
		Assert.Equal(90, g.transform.eulerAngles.y, 1);
		Passos(20);
		Assert.True(t1.enabled);
		Assert.True(t1.indice < 2);

		// Enabling t2, which acts on carga through outro, is expected to switch t1 off and place
		// carga at its zero-duration target at once, with no step in between.
		t2.enabled = true;
		Assert.False(t1.enabled);
		Assert.Equal(new Vector3(0, 3, 0), carga.transform.position);
		// Rotation is reset here so that the 90 degrees checked after re-enabling t1 comes from
		// the restarted path and not from the earlier run.
		g.transform.rotation = Quaternion.identity;
		t1.enabled = true;
		Passos(5);
		Assert.Equal(90, g.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void EditorListaOsTransformarEMoverEAguardarPercorreComEsperas()
	{
		var g = Objeto();
		foreach (var nome in new[] { "um", "dois" })
		{
			var filho = new GameObject(nome);
			filho.transform.parent = g.transform;
			// Each child carries a Transformar named after it, and the editor component is
			// expected to print these names in child order.
			Desligado<Transformar>(filho).nome = nome;
		}
		g.AddComponent<EDITORTransformar>();
		var mover = g.AddComponent<MoverEAguardar>();
		mover.loop = false;
		mover.pos = new[] { new PosicaoAlvo { pos = Para(Vector3.zero, 1, 0, 0).destino }, new PosicaoAlvo { pos = Para(new Vector3(10, 0, 0), 1, 0, 0).destino, tempo = 0.5f } };
		// Console output is redirected only around activation and the first steps, and it is
		// restored before any assert runs.
		var saida = new StringWriter();
		var console = Console.Out;
		Console.SetOut(saida);
		g.SetActive(true);
		Passos(2);
		Console.SetOut(console);

		// Carriage returns are stripped so the check also holds where the newline is CRLF.
		Assert.Equal("um\ndois\n", saida.ToString().Replace("\r", ""));
		Assert.Equal(7.5f, g.transform.position.x, 3);
		// With loop off, the mover is still running after 19 steps. After 23 steps it sits at x =
		// 10 and is disabled, which includes the 0.5 wait set on the second target.
		Passos(17);
		Assert.True(mover.enabled);
		Passos(4);
		Assert.Equal(10, g.transform.position.x, 2);
		Assert.False(mover.enabled);
	}

	/// <summary>
	/// No object named carga exists during the first step, so both components depend on outro
	/// finding it later. Once carga appears, three steps are enough for it to reach (1,1,1) and for
	/// t to finish and disable.
	/// </summary>
	[Fact]
	public void MoverEAguardarEsperaOOutroAcharOAlvoETransformarDesliga()
	{
		var g = Objeto();
		var outro = g.AddComponent<EncontrarObjeto>();
		outro.nome = "carga";
		var t = g.AddComponent<Transformar>();
		t.outro = outro;
		t.destino = new[] { Para(Vector3.one, 1, 1, 0) };
		var mover = g.AddComponent<MoverEAguardar>();
		mover.outro = outro;
		mover.pos = new[] { new PosicaoAlvo { pos = Para(Vector3.one, 1, 0, 0).destino } };
		g.SetActive(true);
		Motor.Passo(0.1f);
		var carga = new GameObject("carga");
		Passos(3);
		Assert.Equal(Vector3.one, carga.transform.position);
		Assert.False(t.enabled);
	}

	[Fact]
	public void PerseguidorConfiguradoSegueOAlvoQueAnda()
	{
		var alvo = Objeto("alvo");
		var andar = alvo.AddComponent<MoverNoSentido>();
		andar.dir = new Vector3(1, 0, 0);
		var g = Objeto("cao");
		var persegue = g.AddComponent<Perseguir>();
		persegue.alvo = alvo.transform;
		var config = g.AddComponent<ConfigPerseguir>();
		config.persegue = persegue;
		config.distancia = new Vector3(0, 1, 0);
		config.vel = 5;
		alvo.SetActive(true);
		g.SetActive(true);

		// After 30 steps the walker is at x = 6. The follower is expected 0.1 to 0.3 away from the
		// target plus the (0,1,0) offset, not exactly on that point, and ConfigPerseguir has
		// switched itself off.
		Passos(30);

		Assert.Equal(new Vector3(6, 0, 0), alvo.transform.position);
		Assert.InRange(Vector3.Distance(g.transform.position, new Vector3(6, 1, 0)), 0.1f, 0.3f);
		Assert.False(config.enabled);
	}

	[Fact]
	public void SentidoLocalOuGlobalCorpoELimites()
	{
		var g = Objeto();
		// Turned 90 degrees about y, local forward (0,0,1) points along world +x, so 5 steps give
		// x = 1 while MoverPara adds 0.5 along y.
		g.transform.eulerAngles = new Vector3(0, 90, 0);
		var andar = g.AddComponent<MoverNoSentido>();
		andar.dir = new Vector3(0, 0, 1);
		var corpo = g.AddComponent<Rigidbody>();
		corpo.isKinematic = true;
		g.AddComponent<MoverPara>().direction = new Vector3(0, 1, 0);
		var limitar = Desligado<LimitarPosicao>(g);
		limitar.max = new Vector3(5, 5, 5);
		limitar.min = new Vector3(-5, 1, -5);
		g.SetActive(true);

		Passos(5);
		Assert.Equal(new Vector3(1, 0.5f, 0), g.transform.position);
		// With global set, the same direction is taken in world space, so the next 5 steps add 1
		// to z and another 0.5 to y.
		andar.global = true;
		Passos(5);
		Assert.Equal(new Vector3(1, 1, 1), g.transform.position);
		g.transform.position = new Vector3(9, -9, 0);
		// Enabling the limiter clamps immediately: (9,-9,0) becomes (5,1,0) through the max x and
		// the min y.
		limitar.enabled = true;
		Assert.Equal(new Vector3(5, 1, 0), g.transform.position);

		var bola = Objeto();
		bola.AddComponent<Rigidbody>().useGravity = false;
		bola.AddComponent<MoverDirAleatoria>().vel = 2;
		bola.SetActive(true);
		// The random velocity is checked right after activation. It must be nonzero, at most vel
		// in x and z, and zero in y.
		var v = bola.GetComponent<Rigidbody>().velocity;
		Assert.True(v.magnitude > 0 && Math.Abs(v.x) <= 2 && v.y == 0 && Math.Abs(v.z) <= 2);
	}

	[Fact]
	public void SeguirMouseVaiAoPonteiroEMarcadorTentaAteAcharOMouse()
	{
		Camera();
		var chao = Objeto("Mouse");
		chao.AddComponent<BoxCollider>().size = new Vector3(20, 20, 0.1f);
		var marca = new GameObject("marca").AddComponent<MeshRenderer>();
		var g = Objeto();
		var seguir = g.AddComponent<SeguirMouse>();
		// ~0 sets every bit, so the mask accepts any layer.
		seguir.bitMask = ~0;
		seguir.exibir = marca;
		g.SetActive(true);
		Motor.Ponteiro = new Vector3(972.8f, 384);

		// Atualizar is called directly while seguir is disabled. As long as the collider named
		// Mouse is inactive, the marker stays hidden.
		seguir.enabled = false;
		seguir.Atualizar();
		Passos(2);
		Assert.False(marca.gameObject.activeSelf);
		chao.SetActive(true);
		Passos(2);
		// The box is 0.1 deep, so z = -0.05 places the marker on its front face.
		Assert.Equal(new Vector3(2.5f, 0.5f, -0.05f), marca.transform.position);
		seguir.enabled = true;
		Passos(2);
		// Once seguir is enabled again, two steps move g 1.4 units from the origin.
		Assert.Equal(1.4f, g.transform.position.magnitude, 3);
		Assert.Equal(new Vector3(6, 0.5f, -0.05f), marca.transform.position);
	}

	[Fact]
	public void OlharTremelicarECorpoECaixa()
	{
		var alvo = new GameObject("alvo").transform;
		alvo.position = new Vector3(10, 0, 0);
		var g = Objeto();
		var corpo = g.AddComponent<Rigidbody>();
		var olhar = g.AddComponent<SmoothLookAt>();
		olhar.target = alvo;
		var rigido = g.AddComponent<SetRigid>();
		rigido.isK = true;
		rigido.useGravidade = false;
		var caixa = g.AddComponent<BoxCollider>();
		var setCaixa = g.AddComponent<SetBoxCollider>();
		setCaixa.box = caixa;
		setCaixa.size = new Vector3(5, 5, 3);
		g.SetActive(true);

		// One smoothed step is expected to turn only partway toward the target on +x, between 50
		// and 60 degrees, while the later unsmoothed step snaps to 90.
		Motor.Passo(0.1f);
		Assert.True(corpo.freezeRotation && corpo.isKinematic && !corpo.useGravity);
		Assert.InRange(g.transform.eulerAngles.y, 50, 60);
		olhar.smooth = false;
		Motor.Passo(0.1f);
		Assert.Equal(90, g.transform.eulerAngles.y, 2);
		// Only the z of the collider size is expected to become 3; x and y stay at 1.
		Assert.Equal(new Vector3(1, 1, 3), caixa.size);

		olhar.enabled = false;
		var tremer = g.AddComponent<Tremelicar>();
		tremer.intensidade = new Vector3(0, 0, 50);
		Passos(2);
		// A z intensity of 50 is expected to give a tilt of 4 to 15 degrees after two steps.
		// Twelve steps later the shaker is off and the rotation is back at (0,90,0).
		Assert.InRange(g.transform.eulerAngles.z, 4, 15);
		Passos(12);
		Assert.False(tremer.enabled);
		Assert.Equal(new Vector3(0, 90, 0), g.transform.eulerAngles);
	}
}
