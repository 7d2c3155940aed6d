using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game scene's controller; its static fields are shared with Bola and FinalDeJogo.
/// </summary>
public class GameScript : MonoBehaviour {

	// 0 means the round is over.
	public static int GameOver;
	public static int bolasEliminadas;
	public static int pontuacao;
	public static List<GameObject> obstaculos = new List<GameObject> ();

	// Use this for initialization
	void Start () {
		GameOver = 1;
		bolasEliminadas = 0;
		pontuacao = 0;
		obstaculos = new List<GameObject> (GameObject.FindGameObjectsWithTag ("obstaculo"));
	}

	// Update is called once per frame
	void Update () {
		// The round ends once every ball has been lost, or once no obstacle is left.
		if (bolasEliminadas >= GameObject.FindGameObjectsWithTag ("Bola").Length || obstaculos.Count == 0)
			GameOver = 0;
	}
}
