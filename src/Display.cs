/*
 * Scales this object so a layout built at LarguraPadrao by AlturaPadrao fills the actual screen,
 * using truncated whole percents. It then publishes the reference sizes as static Largura and
 * Altura.
 */
using UnityEngine;

public class Display : MonoBehaviour {

	public int LarguraPadrao;
	public int AlturaPadrao;
	public static int Altura;
	public static int Largura;

	// Use this for initialization
	void Start () {
		AjusteDeTela ();
	}

	private void AjusteDeTela() {
		float x = 0, y = 0;
		y = (Screen.height * 100) / (AlturaPadrao);
		x = (Screen.width * 100) / (LarguraPadrao);

		transform.localScale = new Vector3(x/100, y/100, transform.localScale.z);

		Altura = AlturaPadrao;
		Largura = LarguraPadrao;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
