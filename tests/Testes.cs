using System;
using System.IO;
using System.Text.Json;
using System.Xml.Serialization;
using Facebook.Unity;
using PlayFab.PlayStreamModels;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Testes {

	public Testes () {
		Engine.Reset ();
		Screen.width = 1080;
		Screen.height = 1920;
		FB.IsLoggedIn = false;
	}

	/// <summary>
	/// The condition is checked before each frame, so no frame runs if it already holds; after 1000
	/// frames it returns without failing, and the caller's next assert catches a condition that was
	/// never reached.
	/// </summary>
	static void Quadros (Func<bool> ate) {
		for (int i = 0; i < 1000 && !ate (); i++)
			Passo ();
	}

	static void Passo () {
		Engine.Step (0.02f);
	}

	// The game scene: a 720x1280 reference, GameScript and one madeira obstacle at (0, 3).
	static Obstaculo Cena () {
		Display d = new GameObject ("Display").AddComponent<Display> ();
		d.LarguraPadrao = 720;
		d.AlturaPadrao = 1280;
		new GameObject ("Jogo").AddComponent<GameScript> ();
		return NovoObstaculo (GameConst.Material.madeira);
	}

	static Obstaculo NovoObstaculo (GameConst.Material material) {
		GameObject o = new GameObject (material.ToString ()) { tag = "obstaculo" };
		o.transform.position = new Vector3 (0, 3, 0);
		o.AddComponent<Collider2D> ();
		o.AddComponent<SpriteRenderer> ();
		Obstaculo ob = o.AddComponent<Obstaculo> ();
		ob.material = material;
		// The fragment and point templates are prefabs, kept out of the scene, so
		// FindGameObjectsWithTag("fragmento") counts only clones and the templates' behaviours
		// never run.
		ob.fragmento = new GameObject ("Fragmento", true) { tag = "fragmento" };
		ob.fragmento.AddComponent<Fragmentos> ().Pontuacao = new GameObject ("Ponto", true);
		ob.imagemDanificada = new Sprite ();
		return ob;
	}

	// A ball under a parent scaled to world units, moving up and right.
	static Bola NovaBola (float x, float y, float velocidade) {
		GameObject pai = new GameObject ("Bolas");
		pai.transform.localScale = new Vector3 (0.01f, 0.01f, 1);
		GameObject o = new GameObject ("Bola") { tag = "Bola" };
		o.transform.parent = pai.transform;
		// The setter divides by the parent's 0.01 scale, so world (0, 2.5) is stored as local (0,
		// 250); tests that set localPosition directly use these hundredfold units.
		o.transform.position = new Vector3 (x, y, 0);
		o.AddComponent<Animator> ();
		o.AddComponent<Collider2D> ();
		Bola b = o.AddComponent<Bola> ();
		b.x = 1;
		b.y = 1;
		b.velocidade = velocidade;
		return b;
	}

	[Fact]
	public void TelaAjustada () {
		Screen.width = 1000;
		Screen.height = 1280;
		Display d = new GameObject ("Display").AddComponent<Display> ();
		d.LarguraPadrao = 1280;
		d.AlturaPadrao = 640;
		AjusteTamanho a = new GameObject ("Fundo").AddComponent<AjusteTamanho> ();
		a.ajuste = 1.5f;
		Passo ();
		// The expected scales are screen size over reference size: 1000/1280 is 0.78125, expected
		// as 0.78, and 1280/640 is 2.
		Assert.Equal ((0.78f, 2f), (d.transform.localScale.x, d.transform.localScale.y));
		Assert.Equal ((1280, 640), (Display.Largura, Display.Altura));
		Assert.Equal (new Vector3 (1.5f, 1.5f, 1.5f), a.transform.localScale);
	}

	[Fact]
	public void ContadorDesceAlargaMostraETrava () {
		Contador c = new GameObject ("Contador").AddComponent<Contador> ();
		c.transform.localPosition = new Vector3 (0, 640, 0);
		c.ladoDir = new GameObject ("LadoDir");
		c.fundoBase = new GameObject ("FundoBase");
		c.txtContador = new GameObject ("Texto").AddComponent<Text> ();
		Quadros (() => c.transform.localPosition.y <= 230);
		Assert.Equal ((0f, 1f), (c.ladoDir.transform.localPosition.x, c.fundoBase.transform.localScale.x));
		Quadros (() => c.ladoDir.transform.localPosition.x >= 689);
		Assert.InRange (c.fundoBase.transform.localScale.x, 32.95f, 33.5f);
		Assert.Equal (0f, c.txtContador.color.a);
		// Quadros stops at the first frame where alpha passes 1, and the next frame must leave it
		// unchanged, so the fade is expected to stop there.
		Quadros (() => c.txtContador.color.a > 1);
		float a = c.txtContador.color.a;
		Passo ();
		Assert.Equal (a, c.txtContador.color.a);
	}

	[Fact]
	public void BancoXMLIdaEVolta () {
		XmlSerializer s = new XmlSerializer (typeof (BancoXML));
		StringWriter w = new StringWriter ();
		s.Serialize (w, new BancoXML { loginAutomatico = true, ID = "42", NameGamer = "Ana" });
		Assert.Contains ("<NameGamer>Ana</NameGamer>", w.ToString ());
		BancoXML lido = (BancoXML) s.Deserialize (new StringReader (w.ToString ()));
		Assert.Equal ((true, "42", "Ana"), (lido.loginAutomatico, lido.ID, lido.NameGamer));
	}

	[Fact]
	public void EventoPlayStreamLidoDeJson () {
		// IncludeFields lets System.Text.Json fill public fields as well as properties;
		// PreviousValue is absent from the JSON and is expected to stay null.
		TitleRequestedLimitChangeEventData e = JsonSerializer.Deserialize<TitleRequestedLimitChangeEventData> (
			"{\"LimitId\":\"l1\",\"Value\":10}", new JsonSerializerOptions { IncludeFields = true });
		Assert.Equal (("l1", 10d), (e.LimitId, e.Value));
		Assert.Null (e.PreviousValue);
	}

	[Fact]
	public void BolaVoaQuicaPara () {
		Cena ();
		Bola b = NovaBola (0, 0, 20);
		Passo ();
		Assert.Equal (0.1f, b.transform.position.x, 4);
		Assert.Equal (0.1f, b.transform.position.y, 4);
		// Local 336 and then 616 are world 3.36 and 6.16, placing the ball at the right side and
		// then at the top; after these two frames both directions are expected to be reversed.
		b.transform.localPosition = new Vector3 (336, 0, 0);
		Passo ();
		b.transform.localPosition = new Vector3 (0, 616, 0);
		Passo ();
		Assert.Equal ((-1f, -1f), (b.x, b.y));
		// In one frame a speed of 80 is expected to drop to 70, and a speed of 50 to turn on the
		// Fogo bool and set rotation.z to 0.954.
		b.velocidade = 80;
		Passo ();
		Assert.Equal (70, b.velocidade);
		b.velocidade = 50;
		Passo ();
		Assert.True (b.GetComponent<Animator> ().GetBool ("Fogo"));
		Assert.Equal (0.954f, b.transform.rotation.z, 3);
		// Local -716 is world -7.16, below the play area; two frames later the ball is expected to
		// be stopped and counted once in bolasEliminadas, and to stay put even after its speed is
		// set back to 20.
		b.transform.localPosition = new Vector3 (0, -716, 0);
		Passo ();
		Passo ();
		Assert.Equal ((0f, 1), (b.velocidade, GameScript.bolasEliminadas));
		b.velocidade = 20;
		Vector3 p = b.transform.position;
		Passo ();
		Assert.Equal (p, b.transform.position);
	}

	[Fact]
	public void ToqueRelancaSoBolaParada () {
		Bola parada = NovaBola (1, -6, 0), andando = NovaBola (1, -1, 20);
		// Both balls move downward, but only the one at speed 0 is relaunched: speed 15, moving
		// up, and moved from y -6 to -4.62.
		parada.y = andando.y = -1;
		parada.OnMouseDown ();
		andando.OnMouseDown ();
		Assert.Equal ((15f, 1f, 1f, -4.62f), (parada.velocidade, parada.y, parada.transform.position.x, parada.transform.position.y));
		Assert.Equal ((20f, -1f, -1f), (andando.velocidade, andando.y, andando.transform.position.y));
	}

	[Fact]
	public void BolaAcertaObstaculo () {
		Obstaculo m = Cena ();
		Bola b = NovaBola (0, 2.5f, 20);
		Passo ();
		Collider2D col = m.GetComponent<Collider2D> ();
		// The first hit from below is expected to take the obstacle's vida to 10, raise speed to
		// 20.5 and forca to 10.025, turn the ball downward and show the damaged sprite.
		b.OnTriggerEnter2D (col);
		Assert.Equal ((10f, 20.5f, 10.025f, 1f, -1f), (m.vida, b.velocidade, b.forca, b.x, b.y));
		Assert.Same (m.imagemDanificada, m.GetComponent<SpriteRenderer> ().sprite);
		b.transform.position = new Vector3 (3.5f, 2.5f, 0);
		b.OnTriggerEnter2D (col);
		Assert.Equal ((-1f, -1f), (b.x, b.y));
		b.OnTriggerEnter2D (col);
		GameObject[] fragmentos = GameObject.FindGameObjectsWithTag ("fragmento");
		Assert.Equal (10, fragmentos.Length);
		// Fragment scale is expected to be 0.39 times screen width over height: 0.39 × 1080 / 1920
		// = 0.219375.
		Assert.All (fragmentos, f => Assert.Equal (0.39f * 1080 / 1920, f.transform.localScale.x));
		Assert.Empty (GameScript.obstaculos);
		Assert.Null (GameObject.Find ("madeira"));
		Assert.Equal (1f, b.x);

		// The round ends with the last obstacle. In fire mode a ball passes through an obstacle that it breaks.
		Obstaculo gelo = NovoObstaculo (GameConst.Material.gelo);
		Passo ();
		Assert.Equal (0, GameScript.GameOver);
		b.GetComponent<Animator> ().SetBool ("Fogo", true);
		b.OnTriggerEnter2D (gelo.GetComponent<Collider2D> ());
		b.OnTriggerEnter2D (gelo.GetComponent<Collider2D> ());
		Assert.Equal ((-1f, 30), (b.x, GameObject.FindGameObjectsWithTag ("fragmento").Length));
	}

	[Fact]
	public void BolaVirandoOutraQueDesce () {
		Bola b = NovaBola (0, 0, 20), descendo = NovaBola (1, 0, 20), subindo = NovaBola (-1, 0, 20);
		descendo.y = -1;
		// Only the ball moving down (y -1) is expected to get x reversed to -1; the one moving up
		// keeps x 1.
		b.OnTriggerEnter2D (descendo.GetComponent<Collider2D> ());
		b.OnTriggerEnter2D (subindo.GetComponent<Collider2D> ());
		Assert.Equal ((-1f, 1f), (descendo.x, subindo.x));
	}

	[Fact]
	public void FragmentoPontuaNaPrateleiraOuCai () {
		Obstaculo m = Cena ();
		Passo ();
		GameObject prateleira = new GameObject ("Prateleira") { tag = "Prateleira" };
		// Clones enter the scene and share the prefab's Ponto template through the shallow copy;
		// the clone at y -6 touches the shelf, while the clone at -9.6 gets no contact.
		GameObject f = UnityEngine.Object.Instantiate (m.fragmento, new Vector3 (2, -6, 0), new Quaternion ());
		GameObject caindo = UnityEngine.Object.Instantiate (m.fragmento, new Vector3 (2, -9.6f, 0), new Quaternion ());
		f.GetComponent<Fragmentos> ().OnTriggerEnter2D (prateleira.AddComponent<Collider2D> ());
		Passo ();
		Assert.Equal (1, GameScript.pontuacao);
		// After one frame the shelf fragment is expected to have scored 1 and left a point marker
		// at its own y, and no fragment is expected to remain.
		Assert.Equal (-6f, GameObject.Find ("Ponto(Clone)").transform.position.y);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("fragmento"));
	}

	[Fact]
	public void RodadaAcabaSemBolas () {
		Cena ();
		Bola a = NovaBola (0, -7.2f, 20), b = NovaBola (0, 0, 20);
		Passo ();
		Passo ();
		// With one of the two balls below the play area, GameOver is expected to be 1 after two
		// frames; once the other ball is moved down too, it is expected to be 0.
		Assert.Equal (1, GameScript.GameOver);
		b.transform.position = new Vector3 (0, -7.2f, 0);
		Passo ();
		Passo ();
		Assert.Equal (0, GameScript.GameOver);
	}

	[Theory]
	[InlineData ("Normal", "cenaNormal")]
	[InlineData ("Desafio", "cenaPadrao")]
	public void ModoEscolheOCenario (string modo, string cena) {
		GameMenu botao = new GameObject ("Botao").AddComponent<GameMenu> ();
		botao.tipo = modo;
		// The tap happens before the scenery object exists, so the chosen mode must carry over to
		// a CenarioJogo created afterwards.
		botao.OnMouseDown ();
		GameObject cenario = new GameObject ("Cenario");
		cenario.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "cenaPadrao" };
		cenario.AddComponent<CenarioJogo> ().cenaNormal = new Sprite { name = "cenaNormal" };
		Passo ();
		Assert.Equal (cena, cenario.GetComponent<SpriteRenderer> ().sprite.name);
	}

	// The round ends at once in a scene with no obstacle; the panel starts at y 3.
	static GameObject FimDeJogo () {
		new GameObject ("Jogo").AddComponent<GameScript> ();
		new GameObject ("PlayFab").AddComponent<FacebookAndPlayFabFunctions> ();
		new GameObject ("Leadeboard");
		GameObject painel = new GameObject ("Painel");
		painel.transform.position = new Vector3 (0, 3, 0);
		painel.AddComponent<FinalDeJogo> ();
		Passo ();
		GameScript.pontuacao = 7;
		Passo ();
		Assert.Equal (2.85f, painel.transform.position.y, 4);
		GameScript.pontuacao = 9;
		// The panel moves 0.15 per frame from 3; the first value at or below 1.34 comes after 12
		// frames, 3 - 12 × 0.15 = 1.2, and the bound sits just under 1.35 so float drift cannot
		// stop it one frame early.
		Quadros (() => painel.transform.position.y <= 1.34f);
		Assert.Equal (1.2f, painel.transform.position.y, 4);
		return painel;
	}

	[Fact]
	public void FimDeJogoPostaAPontuacaoSoComFacebook () {
		FimDeJogo ();
		// When logged out, the leaderboard is expected to stay at zero scale and loading it is
		// expected to give no entries.
		Assert.Equal (new Vector3 (), GameObject.Find ("Leadeboard").transform.localScale);
		FacebookAndPlayFabFunctions.instance.LoadLeaderBoard ();
		Assert.Empty (FacebookAndPlayFabFunctions.instance.leaderboard);

		Engine.Reset ();
		FB.IsLoggedIn = true;
		FimDeJogo ();
		Assert.Equal (new Vector3 (1, 1, 1), GameObject.Find ("Leadeboard").transform.localScale);
		Assert.Empty (FacebookAndPlayFabFunctions.instance.leaderboard);
		FacebookAndPlayFabInfo.leaderboardLoaded = false;
		Passo ();
		Assert.True (FacebookAndPlayFabInfo.leaderboardLoaded);
		// The single entry is expected to hold 7, the score when the round ended, not the 9 set
		// afterwards.
		Assert.Equal (7, Assert.Single (FacebookAndPlayFabFunctions.instance.leaderboard).StatValue);
	}
}
