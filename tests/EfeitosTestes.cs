/*
 * Exercises the effect and utility scripts on one object g, built inactive for each test, with
 * game time advanced through Motor.Passo. It covers colour tweens and a highlight that returns,
 * texture animation, GUI sizing, playing an animation, the camera fade, sound volume by type,
 * scene and page loading, full screen, language by culture, clearing preferences and numbered
 * screen captures. Most scripts are added switched off and triggered by setting enabled to true
 * once g is active.
 */
using System;
using System.Globalization;
using System.Linq;
using System.IO;
using UnityEngine;
using Xunit;

public class EfeitosTestes : Cena
{
	readonly GameObject g;

	public EfeitosTestes()
	{
		g = Objeto();
	}

	[Fact]
	public void CorChegaAoDestinoNoTempoEDestaqueVolta()
	{
		var cor = Desligado<MudarCorDoMaterial>(g);
		cor.tipo = "Color";
		cor.cor = Color.black;
		cor.tempo = 1;
		var material = g.AddComponent<MeshRenderer>().material;
		material.SetColor("_EmisColor", Color.blue);
		var destaque = Desligado<DestacarPelaCor>(g);
		destaque.tipo = "EmisColor";
		destaque.cor = Color.red;
		g.SetActive(true);

		cor.enabled = true;
		destaque.enabled = true;
		// The highlight is applied at once and is then expected to move back to the material's
		// earlier blue.
		Assert.Equal(Color.red, material.GetColor("_EmisColor"));
		Passos(5);
		// Five steps of 0.1 s are half of tempo 1, so each channel is halfway between its start
		// and its target.
		Assert.Equal(0.5f, material.color.r, 3);
		Assert.Equal(0.5f, material.GetColor("_EmisColor").r, 3);
		// Six more steps take the total past one second, so both tweens end on their targets and
		// remove themselves.
		Passos(6);
		Assert.Equal(Color.black, material.color);
		Assert.Equal(Color.blue, material.GetColor("_EmisColor"));
		Assert.False(cor.enabled || destaque.enabled);
	}

	[Fact]
	public void TexturaAnimadaFadeGuiEAnimacao()
	{
		var quadros = new[] { new Texture2D(), new Texture2D() };
		g.AddComponent<MeshRenderer>();
		var anim = g.AddComponent<AnimateTexture>();
		anim.clipe = quadros;
		anim.fps = 10;
		var gui = g.AddComponent<GUI_Textura>();
		gui.rect = new Rect(10, 20, 0.5f, 0.25f);
		g.AddComponent<Animation>();
		var animar = Desligado<animar>(g);
		var achar = g.AddComponent<EncontrarObjeto>();
		achar.objeto = g;
		achar.componente = animar;
		var mudar = Desligado<MudarAnima>(g);
		mudar.nome = "Pular";
		mudar.encontrar = achar;
		var fade = Desligado<Fade>(g);
		g.SetActive(true);

		// At fps 10 a frame lasts 0.1 s; with loop on, the test expects the first frame at both
		// 0.24 s and 0.30 s, then, with loop off, the last frame with the script switched off.
		Passos(4, 0.06f);
		Assert.Same(quadros[0], g.renderer.material.mainTexture);
		Motor.Passo(0.06f);
		Assert.Same(quadros[0], g.renderer.material.mainTexture);
		anim.loop = false;
		Passos(4, 0.06f);
		Assert.Same(quadros[1], g.renderer.material.mainTexture);
		Assert.False(anim.enabled);

		// Width 0.5 and height 0.25 come back as 512 and 192, which is what fractions of a 1024 by
		// 768 screen give; the position 10, 20 is kept.
		Assert.Equal(new Rect(10, 20, 512, 192), gui.rect);
		mudar.enabled = true;
		animar.enabled = true;
		Assert.True(animar.animation.IsPlaying("Pular"));

		// The overlay comes from iTween.CameraFadeAdd and is expected to exist, fully clear,
		// before Fade is switched on.
		var tela = GameObject.Find("iTween Camera Fade").renderer.material;
		Assert.Equal(0, tela.color.a);
		fade.enabled = true;
		// Switching Fade on makes the overlay opaque and tweens its alpha to 0 over one second, so
		// half a second later it is 0.5.
		Assert.Equal(1, tela.color.a);
		Motor.Passo(0.5f);
		Assert.Equal(0.5f, tela.color.a, 3);
		Motor.Passo(0.5f);
		Assert.Equal(0, tela.color.a);
		// CameraFadeAdd creates the overlay only while none exists, so a second Fade must not add
		// another one.
		g.AddComponent<Fade>();
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "iTween Camera Fade");
	}

	[Fact]
	public void SomTocaNoVolumeDoTipoEDesligaAposODelay()
	{
		var ctrl = g.AddComponent<AudioCtrl>();
		ctrl.volumes = new[] { 0.8f, 0.4f };
		var fonte = g.AddComponent<AudioSource>();
		var som = Desligado<TocarSom>(g);
		som.volumeOriginal = 0.5f;
		som.loop = true;
		som.delay = 1;
		som.clipe = new AudioClip();
		g.AddComponent<AudioVolume>().volume = 0.3f;
		g.SetActive(true);

		som.enabled = true;
		Assert.True(fonte.isPlaying && fonte.loop);
		Assert.Same(som.clipe, fonte.clip);
		// Type 0 has volume 0.8, so the source plays at 0.5 times 0.8, which is 0.4; AudioVolume
		// sets the global listener volume on its own.
		Assert.Equal(0.4f, fonte.volume, 3);
		Assert.Equal(0.3f, AudioListener.volume);
		// Eleven steps make 1.1 s, past the delay of 1, after which the sound script switches
		// itself off.
		Passos(11);
		Assert.False(som.enabled);

		// Once type 1 is set to 0.5, the same sound played as type 1 gets 0.5 times 0.5, which is
		// 0.25.
		ctrl.MudarVolume(1, 0.5f);
		som.tipo = 1;
		som.enabled = true;
		Assert.Equal(0.25f, fonte.volume, 3);
	}

	[Fact]
	public void CenaPaginaTelaIdiomaEPreferencias()
	{
		var cena = Desligado<CarregarCena>(g);
		var pagina = Desligado<CarregarPaginaWeb>(g);
		pagina.url = "http://x/a'b\\c";
		var tela = Desligado<FullScreen>(g);
		var idioma = Desligado<Idioma>(g);
		var limpar = Desligado<ClearPlayerPrefs>(g);
		// Keeps g, which holds every script in this test, through the level loads that the test
		// triggers.
		UnityEngine.Object.DontDestroyOnLoad(g);
		g.SetActive(true);

		cena.indice = 2;
		cena.enabled = true;
		Assert.Equal(2, Application.loadedLevel);
		cena.nome = "Fase";
		cena.enabled = true;
		Assert.Equal("Fase", Application.loadedLevelName);
		pagina.enabled = true;
		// The quote and the backslash in the address are escaped, so the recorded JavaScript call
		// keeps the whole address as one string literal.
		Assert.Equal("window.open('http://x/a\\'b\\\\c','_blank');", Motor.Chamadas[0]);
		bool antes = Screen.fullScreen;
		tela.enabled = true;
		Assert.NotEqual(antes, Screen.fullScreen);
		var cultura = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo("pt-BR");
		idioma.enabled = true;
		Assert.Equal(0, Idioma.idioma);
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		idioma.enabled = true;
		// The culture is restored before the assertion, so a failure cannot leave pt-BR or en-US
		// set for later tests.
		CultureInfo.CurrentUICulture = cultura;
		Assert.Equal(1, Idioma.idioma);
		PlayerPrefs.SetInt("Highscore", 5);
		limpar.enabled = true;
		Assert.Equal(0, PlayerPrefs.GetInt("Highscore"));
	}

	[Fact]
	public void CapturaNumeradaNoRitmoEAoApertarA()
	{
		string pasta = Directory.CreateTempSubdirectory().FullName;
		var filme = g.AddComponent<CapturaFilme>();
		filme.nome = Path.Combine(pasta, "f");
		filme.fps = 2;
		var foto = g.AddComponent<EDITORCaptureScreenshot>();
		foto.nome = Path.Combine(pasta, "e");
		foto.tamanho = 2;
		g.SetActive(true);

		// A is pressed once at the start and once later, and each press should give one numbered
		// still.
		Motor.Pressionar(KeyCode.A);
		Passos(10);
		filme.enabled = false;
		filme.enabled = true;
		Passos(5);
		Motor.Pressionar(KeyCode.A);
		Passos(10);

		// At fps 2 a film frame falls every 0.5 s; the test expects three film frames over both
		// runs and two stills, each series numbered from 1.
		Assert.Equal(new[] { "e1.png", "e2.png", "f1.png", "f2.png", "f3.png" }, Directory.GetFiles(pasta).Select(Path.GetFileName).OrderBy(n => n));
		var png = File.ReadAllBytes(Path.Combine(pasta, "e1.png"));
		// In a PNG the IHDR width is a big-endian integer at byte 16, after the 8-byte signature
		// and the chunk length and type; 2048 is tamanho 2 times a 1024-pixel screen width.
		Assert.Equal(2048, System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
		Directory.Delete(pasta, true);
	}
}
