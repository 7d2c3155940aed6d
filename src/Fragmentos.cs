/*
 * Falling fragment that spawns Pontuacao and adds one point when it touches a Prateleira, then
 * removes itself; it also removes itself below y -9.5.
 */
using UnityEngine;

public class Fragmentos : MonoBehaviour {

	public GameObject Pontuacao;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if (transform.position.y < -9.5)
			Destroy (gameObject);
	}

	public void OnTriggerEnter2D(Collider2D collision) {
		if (collision.transform.tag == "Prateleira") {
			Instantiate(Pontuacao, transform.localPosition, new Quaternion(0,0,0,0));
			GameScript.pontuacao++;
			Destroy(gameObject);

		}

	}

	public void TransformObjectScale() {
		float porcentagem = 0.39f;
		
		// Width follows the aspect ratio; for example, 0.39 * 1920 / 1080 gives about 0.693.
		transform.localScale = new Vector3 (porcentagem * Screen.width / Screen.height, transform.localScale.y, transform.localScale.z);
	}
}
