using UnityEngine;

public class CenarioJogo : MonoBehaviour {


	public Sprite cenaNormal;


	// Use this for initialization
	void Start () {
		// Only the "Normal" mode swaps the sprite; other modes keep the scene's own.
		if (GameMenu.TipoJogo == "Normal")
				GetComponent<SpriteRenderer> ().sprite = cenaNormal;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
