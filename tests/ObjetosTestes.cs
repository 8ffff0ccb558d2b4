/*
 * Checks components that find, spawn, switch, destroy and retag scene objects. Each test
 * configures the components before activating the host object and then steps time with the Cena
 * helpers. Destroyed UnityEngine objects are checked through their overloaded equality and bool
 * conversion, which report a destroyed object as null or false even though the C# reference
 * remains.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ObjetosTestes : Cena
{
	[Fact]
	public void ArmaEncontraOProjetilEDisparaNoCano()
	{
		var bala = new GameObject("bala") { tag = "Bala" };
		var arma = Objeto("arma");
		var achar = arma.AddComponent<EncontrarObjeto>();
		achar.nome = "bala";
		var cano = new GameObject("cano").transform;
		cano.position = new Vector3(1, 2, 3);
		var atirar = arma.AddComponent<Instanciar>();
		atirar.encontrar = achar;
		atirar.follow = cano;
		atirar.intervalo = 0.45f;
		atirar.loop = true;
		arma.SetActive(true);

		Passos(20);

		// Four tagged objects means the original bala plus three copies. The last copy sits at the
		// muzzle position with no parent.
		var balas = GameObject.FindGameObjectsWithTag("Bala");
		Assert.Equal(4, balas.Length);
		Assert.Equal(cano.position, balas[3].transform.position);
		Assert.Null(balas[3].transform.parent);
	}

	[Fact]
	public void EncontrarTentaACadaQuadroEAgeNoObjetoENoComponente()
	{
		var g = Objeto();
		var porNome = g.AddComponent<EncontrarObjeto>();
		porNome.nome = "alvo";
		porNome.comp = "Chave";
		porNome.ligar = 1;
		var porTag = g.AddComponent<EncontrarObjeto>();
		porTag.tagui = "Alvo";
		g.SetActive(true);
		// Nothing matches during the first two steps, so objeto stays null and the lookup keeps
		// retrying.
		Passos(2);
		Assert.Null(porNome.objeto);

		var alvo = new GameObject("alvo") { tag = "Alvo" };
		var filho = new GameObject("filho");
		filho.transform.parent = alvo.transform;
		// One step later alvo is found, but componente stays null because alvo has no Chave yet.
		Motor.Passo(0.1f);
		Assert.Null(porNome.componente);
		var chave = Desligado<Chave>(alvo);
		// After a Chave is added, the next steps fill componente and ligar = 1 enables it. The tag
		// search finds the same object.
		Passos(2);
		Assert.Same(alvo, porNome.objeto);
		Assert.Same(chave, porNome.componente);
		Assert.True(chave.enabled);
		Assert.Same(alvo, porTag.objeto);

		// Each enabled = true below is checked with no step in between, so the action happens on
		// enabling. onOff 2 deactivates the child and leaves the Chave on. onOff 1 reactivates the
		// child while ligar 3 destroys the Chave. onOff 3 destroys alvo.
		porNome.onOff = 2;
		porNome.ligar = 1;
		porNome.enabled = true;
		Assert.False(filho.activeSelf);
		Assert.True(chave.enabled);
		porNome.onOff = 1;
		porNome.ligar = 3;
		porNome.enabled = true;
		Assert.True(filho.activeSelf);
		Assert.True(chave == null);
		porNome.onOff = 3;
		porNome.ligar = 0;
		porNome.enabled = true;
		Assert.Null(GameObject.Find("alvo"));
	}

	[Fact]
	public void RenderizadoresEColisor()
	{
		var g = Objeto("forma");
		g.tag = "Forma";
		var r = g.AddComponent<MeshRenderer>();
		var c = g.AddComponent<BoxCollider>();
		var outra = new GameObject("outra") { tag = "Forma" };
		var r2 = outra.AddComponent<MeshRenderer>();
		var porNome = Desligado<AtivarPeloNOME>(g);
		porNome.nome = "outra";
		var porTag = Desligado<AtivarPorTAG>(g);
		porTag.nome = "Forma";
		var render = Desligado<AtivarRender>(g);
		var desativa = Desligado<DesativaRender>(g);
		Desligado<AtivarAoAparecer>(g).ativar = false;
		g.SetActive(true);

		// AtivarPeloNOME turns off only the renderer of the object named outra, while AtivarPorTAG
		// turns off the renderers on both Forma-tagged objects.
		porNome.enabled = true;
		Assert.False(r2.enabled);
		Assert.True(r.enabled);
		r2.enabled = true;
		porTag.enabled = true;
		Assert.False(r.enabled || r2.enabled);
		render.ativar = true;
		render.enabled = true;
		Assert.True(r.enabled);
		// DesativaRender hides r while it is enabled and shows r again when it is disabled.
		desativa.enabled = true;
		Assert.False(r.enabled);
		desativa.enabled = false;
		Assert.True(r.enabled);
		// With ativar false, AtivarAoAparecer is expected to disable the collider.
		g.GetComponent<AtivarAoAparecer>().enabled = true;
		Assert.False(c.enabled);
	}

	[Fact]
	public void OnoffComOuSemFilhos()
	{
		var pai = new GameObject("pai");
		var filho = new GameObject("filho");
		filho.transform.parent = pai.transform;
		var g = Objeto();
		var liga = Desligado<onoff>(g);
		liga.objs = new[] { pai };
		liga.ey = false;
		g.SetActive(true);

		// With ey false, the listed object and its child both end up inactive. With ey true and
		// childs false, only pai is turned back on.
		liga.enabled = true;
		Assert.False(pai.activeSelf || filho.activeSelf);
		liga.ey = true;
		liga.childs = false;
		liga.enabled = true;
		Assert.True(pai.activeSelf);
		Assert.False(filho.activeSelf);
	}

	[Fact]
	public void DestruirObjetoOuDesativarEComponentes()
	{
		var a = Objeto("a");
		a.AddComponent<DestruirAposTempo>().tempo = 1;
		var b = Objeto("b");
		var filho = new GameObject("filho");
		filho.transform.parent = b.transform;
		b.AddComponent<DestruirAposTempo>().destroi = false;
		var chave = b.AddComponent<Chave>();
		var destruir = b.AddComponent<DestruirComponente>();
		destruir.componentes = new Component[] { chave };
		destruir.tempo = 0.5f;
		a.SetActive(true);
		b.SetActive(true);

		// a lives for a tempo of 1: it is still present after 9 steps and gone after 12. The 0.5
		// delay of DestruirComponente has already removed chave by step 9.
		Passos(9);
		Assert.True(a);
		Assert.True(chave == null);
		Passos(3);
		Assert.False(a);
		Assert.True(b.activeSelf);
		// With destroi false, b and its child are deactivated instead of destroyed, so b still
		// exists.
		Passos(9);
		Assert.False(b.activeSelf || filho.activeSelf);
		Assert.True(b);
	}

	[Fact]
	public void DestruirEnviaOnDisableAntesDeTirarOsComponentes()
	{
		var g = Objeto();
		var r = g.AddComponent<MeshRenderer>();
		g.AddComponent<DesativaRender>();
		g.AddComponent<DestruirAposTempo>().tempo = 0.5f;
		g.SetActive(true);
		Assert.False(r.enabled);

		// When the object is destroyed, the disable handler of DesativaRender runs while the
		// renderer is still attached, so r reads enabled afterwards.
		Passos(8);
		Assert.False(g);
		Assert.True(r.enabled);
	}

	[Fact]
	public void InstanciarUmaVezNoFollowComoFilhoOuNoLugar()
	{
		var modelo = new GameObject("modelo") { tag = "Modelo" };
		new GameObject("parte").transform.parent = modelo.transform;
		var alvo = new GameObject("alvo").transform;
		alvo.position = new Vector3(5, 0, 0);
		var g = Objeto();
		g.transform.position = new Vector3(0, 7, 0);
		var noFollow = g.AddComponent<Instanciar>();
		noFollow.objeto = modelo;
		noFollow.follow = alvo;
		g.AddComponent<Instanciar>().objeto = modelo;
		g.SetActive(true);

		Passos(3);

		var copias = GameObject.FindGameObjectsWithTag("Modelo");
		// Three tagged objects are the model plus one copy from each Instanciar. The copy with
		// follow is parented to alvo at alvo's position. The other copy stays at g's (0,7,0) and
		// keeps the copied child parte.
		Assert.Equal(3, copias.Length);
		Assert.Equal("modelo(Clone)", copias[1].name);
		Assert.Same(alvo, copias[1].transform.parent);
		Assert.Equal(alvo.position, copias[1].transform.position);
		Assert.Equal(new Vector3(0, 7, 0), copias[2].transform.position);
		// A Transform enumerates its children, so MoveNext returning true means the copy has at
		// least one child.
		Assert.True(copias[2].transform.GetEnumerator().MoveNext());
		Assert.False(noFollow.enabled);
	}

	[Fact]
	public void TagNovaEObjetoEternoSobreviveACena()
	{
		var g = Objeto();
		g.AddComponent<MudarTag>().nova = "Novo";
		g.AddComponent<Eternizar>();
		var outro = new GameObject("outro");
		g.SetActive(true);

		// Loading another level removes ordinary objects such as outro, but the object with
		// Eternizar survives and keeps the tag set by MudarTag.
		Application.LoadLevel(1);

		Assert.Equal("Novo", g.tag);
		Assert.True(g);
		Assert.False(outro);
	}
}
