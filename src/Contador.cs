/*
 * Plays a one-time intro in three stages. First it slides this object down until its local y
 * reaches 230. Next it moves ladoDir right to x 689 while widening fundoBase up to scale 32.95.
 * Finally it fades in the alpha of txtContador, and once alpha passes 1 it sets travado and stops.
 */
using UnityEngine;
using UnityEngine.UI;


public class Contador : MonoBehaviour {

	public GameObject ladoDir;
	public GameObject fundoBase;

	public Text txtContador;
	public Color textColor;
	private bool travado;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (!travado) {
			if (transform.localPosition.y > 230) {
				transform.localPosition -= new Vector3 (0, 205 * Time.deltaTime, 0);
			} else {
			
				if (ladoDir.transform.localPosition.x < 689) {
					ladoDir.transform.localPosition += new Vector3 (500 * Time.deltaTime, 0, 0);
					if (fundoBase.transform.localScale.x < 32.95) {
						fundoBase.transform.localScale += new Vector3 (26 * Time.deltaTime, 0, 0);
					}
				} else {
				
					txtContador.color += new Color (0, 0, 0, 2.5f * Time.deltaTime);
				
					if (txtContador.color.a > 1)
						travado = true;
				
				}
			}
		}
	}
}
