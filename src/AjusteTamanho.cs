using UnityEngine;

public class AjusteTamanho : MonoBehaviour {

	public float ajuste;

	// Use this for initialization
	void Start () {
		// Sets one uniform scale on all three axes from the inspector value, once at start.
		transform.localScale = new Vector3 (ajuste, ajuste, ajuste);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
