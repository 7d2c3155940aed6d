/*
 * Moves a ball diagonally each frame, bouncing it off the screen edges and off obstacles it enters
 * as a trigger. The direction is the sign pair x and y, scaled by velocidade. Each obstacle hit
 * lowers the obstacle's vida by forca and raises both speed and force. The edge bounds come from
 * the static sizes set by Display, so Display.Start must run before this Start. A ball that falls
 * past the bottom is stopped and counted in GameScript.bolasEliminadas, and clicking a stopped
 * ball launches it again.
 */
using UnityEngine;

public class Bola : MonoBehaviour {

	public float velocidade;
	public float x;
	public float y;
	public float forca;

	private Animator anime;

	private AudioSource somPancada;

	private float largura;
	private float altura;

	public float posicaoAbsoluta;

	// Use this for initialization
	void Start () {
		forca = 10;
		anime = GetComponent<Animator> ();

		// Half the reference size minus 25, in integer arithmetic; for example, a width of 800
		// gives a bound of 375.
		largura = (Display.Largura/2)-25;
		altura = (Display.Altura/2)-25;

	}

	// Update is called once per frame
	void Update () {

		// All motion freezes while GameScript.GameOver is 0.
		if (GameScript.GameOver == 0)
			return;

		if (velocidade > 70)
			velocidade = 70;

		// The test is exact equality; for example, a launch speed of 15 plus seventy hits of 0.5
		// lands on exactly 50.
		if (velocidade == 50)
			anime.SetBool ("Fogo", true);

		if(transform.localPosition.x > largura) {

			
			// Reversing the sign flips the horizontal direction, and the small nudge moves the
			// ball back toward the interior.
			x = x * -1;
			transform.position = new Vector3(transform.position.x - 0.01f, transform.position.y, transform.position.z);

		}else if( transform.localPosition.x < largura * -1) {
			
			x = x*-1;
			transform.position = new Vector3(transform.position.x + 0.01f, transform.position.y, transform.position.z);
		}
		
		if(transform.localPosition.y > altura) {
			y = y * -1;
			transform.position = new Vector3(transform.position.x, transform.position.y - 0.01f, transform.position.z);

		}else if( transform.localPosition.y < ((altura+100)* -1) && velocidade > 0) {
			// The lower limit lies 100 beyond the top bound. Zeroing velocidade stops the ball,
			// and the velocidade > 0 check makes each lost ball count once.
			velocidade = 0;
			GameScript.bolasEliminadas++;
		}

		// Each axis moves 0.25 * direction * velocidade * deltaTime per frame, so at velocidade 20
		// the ball covers 5 units per second on each axis.
		transform.position = new Vector3 (transform.position.x + (0.25f * x) * Time.deltaTime * velocidade, transform.position.y + (0.25f*y) * Time.deltaTime * velocidade, 0);

		if(anime.GetBool("Fogo"))
			CorrigirRotacao ();

	}

	/// <summary>
	/// Aims the fire sprite along the travel direction. Only x equal to 1 counts as rightward and
	/// only y equal to 1 as upward; any other value takes the opposite branch.
	/// </summary>
	void CorrigirRotacao() {
		if (x == 1) {
			if (y == 1)
				this.transform.rotation = Quaternion.Euler (0, 0, -35);
			else
						this.transform.rotation = Quaternion.Euler (0, 0, -145);
			}else
				if (y == 1) {
					this.transform.rotation = Quaternion.Euler (0, 0, 45);
				} else
						this.transform.rotation = Quaternion.Euler (0, 0, 215);



		}

	public void OnCollisionEnter2D9(Collision2D collision) {
		if (collision.gameObject.tag == "bola") {
			Bola outraBola = collision.gameObject.GetComponent<Bola>();
			float difY = outraBola.transform.position.y - transform.position.y;
			float difX = outraBola.transform.position.x - transform.position.x;
			float inclinacao = difY / difX;
			Debug.Log(Mathf.Atan(inclinacao) * 180 / System.Math.PI);
			if (inclinacao > 19 && inclinacao < 20)
			{
				if(x < 0){
					if(y > 0)
						y = -1;
				}else {
					if(y > 0)
						x = -1;
				}
			}
		}
	}

	private void TrataObstaculo(Collider2D col) {
		
		Obstaculo obstaculo = col.GetComponent<Obstaculo> ();
		obstaculo.vida = obstaculo.vida - forca;

		velocidade = velocidade + 2.5f;

		if (obstaculo.vida <= -1) {
			obstaculo.GeraFragmentos();
			GameScript.obstaculos.Remove(obstaculo.gameObject);
			Destroy (obstaculo.gameObject);
		}

	}


	/// <summary>
	/// On an obstacle, subtracts forca from its vida and raises speed by 0.5 and force by 0.025. It
	/// then either destroys the obstacle after spawning fragments and removing it from
	/// GameScript.obstaculos, or bounces and changes the obstacle's image.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D collision) {
		if (collision.tag == "obstaculo") {
			Obstaculo obstaculo = collision.GetComponent<Obstaculo> ();
			obstaculo.vida = obstaculo.vida - forca;

			velocidade = velocidade + 0.5f;
			forca = forca + 0.025f;

			float diferencaPosicao;
			// Within 3 units horizontally, the ball is treated as hitting the obstacle from above
			// or below, so y flips; otherwise x flips.
			diferencaPosicao = obstaculo.transform.position.x - transform.position.x;

			// Starting from forca 10, a vida of 20 becomes 10, then -0.025, and only the third hit
			// passes -1.
			if (obstaculo.vida <= -1) {
				obstaculo.GeraFragmentos();
				GameScript.obstaculos.Remove(obstaculo.gameObject);
				Destroy (obstaculo.gameObject);
			}else {
            if (anime.GetBool ("Fogo")) {
				if (diferencaPosicao < 3 && diferencaPosicao > -3) {
					y = y * -1;
				} else {
					x = x * -1;

				}
			}
			
			obstaculo.MudaImagem();
			
				
			}

			// Without fire, the ball bounces off every obstacle, including one just destroyed.
			// With fire, it bounces only off obstacles that survive and passes through destroyed
			// ones.
			if (!anime.GetBool ("Fogo")) {
				if (diferencaPosicao < 3 && diferencaPosicao > -3) {
					y = y * -1;
				} else {
					x = x * -1;
					
				}
			}

		}
		if (collision.tag == "Bola") {
			Bola outraBola = collision.GetComponent<Bola>();
			
			// Another ball that is moving downward has its horizontal direction reversed.
			if(outraBola.y < 0)
				outraBola.x *= -1;

			Debug.Log(collision.gameObject.name);
		}
	}

	public void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "bola") {
			Debug.Log(collision.gameObject.name);
		}

		Debug.Log (collision.gameObject.name);
	}

	/// <summary>
	/// Relaunches only a stopped ball, from a fixed height, moving upward at speed 15; x keeps its
	/// last value.
	/// </summary>
	public void OnMouseDown() {
		if (velocidade == 0) {
			velocidade = 15;
			transform.position = new Vector2(transform.position.x, -4.62f);
			y = 1;
		}
	}
}
