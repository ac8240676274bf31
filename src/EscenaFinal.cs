using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// End screen: Space replays Main as a new game, Escape returns to the menu.
/// </summary>
public class EscenaFinal : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey(KeyCode.Space))
        {
            // Set before loading so Main starts a fresh match.
            ES3.Save<bool>("nuevaPartida", true);
            SceneManager.LoadScene("Main");
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
