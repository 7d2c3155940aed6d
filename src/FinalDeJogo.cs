/*
 * Once GameScript.GameOver is 0, lowers the end panel 0.15 units per physics step until y reaches
 * 1.34. During the descent it hides the leaderboard without a Facebook login, or sends the score
 * once. After the panel stops, it reloads the leaderboard once.
 */
using UnityEngine;
using Facebook.Unity;

public class FinalDeJogo : MonoBehaviour {

	bool UpdateScore = false;

	// Use this for initialization
	void Start () {
		FacebookAndPlayFabFunctions.instance.LoadLeaderBoard ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void FixedUpdate() {
		if (GameScript.GameOver == 0 && transform.position.y > 1.34f) {
			transform.position -= new Vector3 (0, 0.15f, 0);

			if(!UpdateScore) {
                if (!FB.IsLoggedIn) GameObject.Find("Leadeboard").transform.localScale = new Vector3 (0,0,0);

                else if (!UpdateScore) {
					FacebookAndPlayFabFunctions.instance.UpdateScore(GameScript.pontuacao);
					UpdateScore = true;
					Debug.Log("Enviado UpdateScore");
				}
			}
		} else if (UpdateScore) {
			FacebookAndPlayFabFunctions.instance.LoadLeaderBoard();
			UpdateScore = false;
		}

	}
}
