// Does Unity's part: builds the scene in code, runs the stand-in's frames, and delivers taps and
// contacts. With the argument "facebook" it starts with a stored Facebook session.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

// Any argument equal to "facebook" turns the session on, and it is set before any GameObject is
// built.
FB.IsLoggedIn = args.Contains ("facebook");
// A 1080 by 1920 screen against the Display's 720 by 1280 design size is a ratio of 1.5 on both
// axes.
Screen.width = 1080;
Screen.height = 1920;

// The menu scene: the mode button, tapped for "Normal".
GameMenu botao = new GameObject ("BotaoNormal").AddComponent<GameMenu> ();
botao.tipo = "Normal";
// The tap only copies "Normal" into the static GameMenu.TipoJogo, so destroying the button
// afterwards leaves the chosen mode in place.
botao.OnMouseDown ();
GameObject.Destroy (botao.gameObject);

// The game scene.
Display display = new GameObject ("Display").AddComponent<Display> ();
display.LarguraPadrao = 720;
display.AlturaPadrao = 1280;
new GameObject ("Fundo").AddComponent<AjusteTamanho> ().ajuste = 1.5f;
GameObject cenario = new GameObject ("Cenario");
cenario.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "cenaPadrao" };
cenario.AddComponent<CenarioJogo> ().cenaNormal = new Sprite { name = "cenaNormal" };
Contador contador = new GameObject ("Contador").AddComponent<Contador> ();
contador.transform.localPosition = new Vector3 (0, 640, 0);
contador.ladoDir = new GameObject ("LadoDir");
contador.fundoBase = new GameObject ("FundoBase");
contador.txtContador = new GameObject ("TxtContador").AddComponent<Text> ();
new GameObject ("Jogo").AddComponent<GameScript> ();
// Its Awake stores it in FacebookAndPlayFabFunctions.instance, which the final leaderboard print
// reads.
new GameObject ("PlayFab").AddComponent<FacebookAndPlayFabFunctions> ();

// Two balls under a parent scaled to world units (100 to 1), still at the bottom.
GameObject pai = new GameObject ("Bolas");
// With scale 0.01 a local position of (150, -462) ends up at world (1.5, -4.62).
pai.transform.localScale = new Vector3 (0.01f, 0.01f, 1);
List<Bola> bolas = new List<Bola> ();
foreach (float x in new[] { -1f, 1f }) {
	GameObject o = new GameObject ("Bola" + bolas.Count) { tag = "Bola" };
	o.transform.parent = pai.transform;
	o.transform.localPosition = new Vector3 (150 * x, -462, 0);
	o.AddComponent<Animator> ();
	Bola b = o.AddComponent<Bola> ();
	// The loop below treats a change in these x or y fields between frames as a bounce.
	b.x = x;
	bolas.Add (b);
}

// Obstacles, each with a fragment prefab whose score prefab is set.
GameObject fragmento = new GameObject ("Fragmento", true) { tag = "fragmento" };
fragmento.AddComponent<Fragmentos> ().Pontuacao = new GameObject ("Ponto", true);
// Each tuple is a material and its world position: madeira at (0.5, 4.5) and gelo at (1.8, 0).
foreach ((GameConst.Material material, float x, float y) in new[] { (GameConst.Material.madeira, 0.5f, 4.5f), (GameConst.Material.gelo, 1.8f, 0f) }) {
	GameObject o = new GameObject (material.ToString ()) { tag = "obstaculo" };
	o.transform.position = new Vector3 (x, y, 0);
	o.AddComponent<Collider2D> ();
	o.AddComponent<SpriteRenderer> ();
	Obstaculo ob = o.AddComponent<Obstaculo> ();
	ob.material = material;
	ob.fragmento = fragmento;
	ob.imagemDanificada = new Sprite { name = material + "Danificado" };
}
GameObject prateleira = new GameObject ("Prateleira") { tag = "Prateleira" };
prateleira.AddComponent<Collider2D> ();
GameObject painel = new GameObject ("Painel");
painel.transform.position = new Vector3 (0, 10, 0);
painel.AddComponent<FinalDeJogo> ();
GameObject placar = new GameObject ("Leadeboard");

// One step lets the components run once before the screen scale and scenery are read.
Engine.Step (0.02f);
Console.WriteLine ($"Escala da tela: {display.transform.localScale.x} x {display.transform.localScale.y}");
Console.WriteLine ($"Cenário: {cenario.GetComponent<SpriteRenderer> ().sprite.name}");
// Keeps stepping until the counter text's alpha passes 1, and only then reads where the counter
// stopped.
while (contador.txtContador.color.a <= 1)
	Engine.Step (0.02f);
Console.WriteLine ($"Contador travado em y {contador.transform.localPosition.y}, lado direito x {contador.ladoDir.transform.localPosition.x}");
foreach (Bola b in bolas) {
	b.OnMouseDown ();
	Console.WriteLine ($"{b.gameObject.name} lançada de y {b.transform.position.y} a {b.velocidade}");
}

// Holds the ball and obstacle pairs in contact, so OnTriggerEnter2D fires once when a ball enters
// and not again until it has left.
HashSet<(Bola, GameObject)> tocando = new HashSet<(Bola, GameObject)> ();
int pontos = 0, fimDeJogo = 1, quadro = 0;
// Runs while the round is on and, after GameOver drops to 0, until the panel has moved from 10
// down to 1.34 or lower, with at most 5000 frames (100 seconds at 0.02).
for (; quadro < 5000 && (GameScript.GameOver == 1 || painel.transform.position.y > 1.34f); quadro++) {
	// Each ball's state before the step, compared afterwards to spot losses and bounces.
	var antes = bolas.Select (b => (b.x, b.y, b.velocidade)).ToList ();
	Engine.Step (0.02f);
	for (int i = 0; i < bolas.Count; i++) {
		Bola b = bolas[i];
		Vector3 p = b.transform.position;
		// A velocity that was positive and is now 0 is reported as a lost ball.
		if (antes[i].velocidade > 0 && b.velocidade == 0)
			Console.WriteLine ($"{b.gameObject.name} perdida; eliminadas {GameScript.bolasEliminadas}");
		else if (antes[i].x != b.x || antes[i].y != b.y)
			Console.WriteLine ($"{b.gameObject.name} quica em x {p.x:0.00}, y {p.y:0.00}");
		// A contact starts when the ball comes within reach of an obstacle.
		foreach (GameObject o in GameObject.FindGameObjectsWithTag ("obstaculo")) {
			// The reach is 0.8 across and 0.3 up or down: a ball at (1.5, 0.1) touches gelo at
			// (1.8, 0), since 0.3 ≤ 0.8 and 0.1 ≤ 0.3.
			if (Math.Abs (o.transform.position.x - p.x) > 0.8f || Math.Abs (o.transform.position.y - p.y) > 0.3f)
				tocando.Remove ((b, o));
			else if (tocando.Add ((b, o))) {
				b.OnTriggerEnter2D (o.GetComponent<Collider2D> ());
				Console.WriteLine ($"{b.gameObject.name} acerta {o.name}: vida {o.GetComponent<Obstaculo> ().vida}, velocidade {b.velocidade}, força {b.forca}");
				// An obstacle that is no longer in GameScript.obstaculos counts as broken.
				if (!GameScript.obstaculos.Contains (o))
					Console.WriteLine ($"{o.name} quebrado: {GameObject.FindGameObjectsWithTag ("fragmento").Length} fragmentos");
			}
		}
	}
	// Every fragment present is given a contact with the shelf each frame.
	foreach (GameObject f in GameObject.FindGameObjectsWithTag ("fragmento"))
		f.GetComponent<Fragmentos> ().OnTriggerEnter2D (prateleira.GetComponent<Collider2D> ());
	// The assignment inside the message updates pontos, so each change prints once.
	if (GameScript.pontuacao != pontos)
		Console.WriteLine ($"Pontuação: {pontos = GameScript.pontuacao}");
	if (GameScript.GameOver != fimDeJogo)
		Console.WriteLine ($"GameOver: {fimDeJogo = GameScript.GameOver}");
}
// One more step after the loop, before the panel and leaderboard are read.
Engine.Step (0.02f);
Console.WriteLine ($"Painel em y {painel.transform.position.y:0.00} após {quadro} quadros; escala do Leadeboard {placar.transform.localScale.x}");
// Positions start at 0, so 1 is added for the ranking shown.
Console.WriteLine ($"Placar carregado ({FacebookAndPlayFabInfo.leaderboardLoaded}): " + string.Join (", ", FacebookAndPlayFabFunctions.instance.leaderboard.Select (e => $"{e.Position + 1}. {e.PlayFabId} {e.StatValue}")));
