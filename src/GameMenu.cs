using UnityEngine;

public class GameMenu : MonoBehaviour {

	public static string TipoJogo;

	// The mode that this button sets.
	public string tipo;

	public void OnMouseDown () {
		TipoJogo = tipo;
	}
}
