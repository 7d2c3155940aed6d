using UnityEngine;
using System;

public class Obstaculo : MonoBehaviour {

	public GameConst.Material material;
	public GameObject fragmento;
	public Sprite imagemDanificada;
	public float vida;

	// Use this for initialization
	void Start () {
		// Life is the material's value, so madeira has 20.
		vida = (int) material;
	}

	public void GeraFragmentos () {
		// Looked up by name, because gelo and pedra share 20.
		int quantidade = (int) Enum.Parse<GameConst.Fragmentos> (material.ToString ());
		for (int i = 0; i < quantidade; i++) {
			GameObject novo = Instantiate (fragmento, transform.position, transform.rotation);
			novo.GetComponent<Fragmentos> ().TransformObjectScale ();
		}
	}

	public void MudaImagem () {
		GetComponent<SpriteRenderer> ().sprite = imagemDanificada;
	}
}
