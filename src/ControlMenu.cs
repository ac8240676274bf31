/*
 * Runs a two-player character select screen frame by frame. Escape quits, and Space reveals the
 * selectors and control hints and unlocks cursor input. Each cursor steps across five slots with
 * wrap-around, keeping an index in step with its position. A fire button locks that cursor and
 * lights the matching portrait. Once both are locked, it fades the music, starts the start
 * animations, saves both indices plus a new-game flag with ES3, and loads the Main scene one
 * second later through PlayScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlMenu : MonoBehaviour {
    public GameObject cursor1P;

    public GameObject cursor2P;
    /// <summary>
    /// Slot index 0 to 4 for the arrow-key cursor. It starts at 0 and moves only together with the
    /// position, so cursor1P must start at x -8.12.
    /// </summary>
    private int selectorPersonaje1P;
    private int selectorPersonaje2P;
    private bool p1Elegido;

    private bool p2Elegido;
    /// <summary>
    /// Each flag is cleared by its fire button, after which that cursor's keys are ignored.
    /// </summary>
    private bool playerSeleccionado1P = true;
    private bool playerSeleccionado2P = true;

    public GameObject selector1P;
    public GameObject selector2P;

    public GameObject textoStart;

    public GameObject textoSeleccionar;

    public GameObject AnimacionStartPartida;

    public GameObject MenuTele;

    public GameObject tres;

    public GameObject titulo;

    public GameObject controles1P;

    public GameObject controles2P;

    public GameObject TextoLava;

    public Animator animator;
    public AudioSource audioSource;

    public AudioSource sonidoMenu;

    /// <summary>
    /// Once set, Update lowers audioSource volume by 0.02 every frame, so full volume reaches zero
    /// after 50 frames.
    /// </summary>
    private bool audioPlay;

    /// <summary>
    /// Gates all cursor and fire handling until Space is pressed; nothing clears it.
    /// </summary>
    private bool startPulsado;

    public GameObject[] selectPlayer1P;
    public GameObject[] selectPlayer2P;

    // Update is called once per frame
    void Update () {
        if (audioPlay)
        {
            audioSource.volume -= 0.02f;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            selector1P.SetActive(true);
            selector2P.SetActive(true);
            textoStart.SetActive(false);
            textoSeleccionar.SetActive(true);
            titulo.SetActive(false);

            startPulsado = true;

            controles1P.SetActive(true);
            controles2P.SetActive(true);
        }
        if (startPulsado)
        {
            ///////////////////// TELETRANSPORTACION BUCLE CON LOS PERSONAJES //////////////////////
            /////////////////////////////////////// JUGADOR 1 //////////////////////////////////////
            if (Input.GetKeyDown(KeyCode.RightArrow) && playerSeleccionado1P)
            {
                // Slots sit at x -8.12, -4.12, -0.12, 3.88 and 7.88, and only the last is past
                // 7.4. Right from 7.88 wraps to -8.12 with index 0, while from 3.88 it steps to
                // 7.88 and the index goes from 3 to 4.
                if(cursor1P.transform.position.x > 7.4)
                {
                    cursor1P.transform.position = new Vector3(-8.12f, 4f, 0);
                    selectorPersonaje1P = 0;
                }
                else
                {
                    cursor1P.transform.position += new Vector3(4f, 0, 0);
                    selectorPersonaje1P++;
                }
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow) && playerSeleccionado1P)
            {
                // Mirror of the right step: only the first slot is below -6.81, so Left from -8.12
                // wraps to 7.88 with index 4.
                if (cursor1P.transform.position.x < -6.81f)
                {
                    cursor1P.transform.position = new Vector3(7.88f, 4f, 0);
                    selectorPersonaje1P = 4;
                }
                else
                {
                    cursor1P.transform.position += new Vector3(-4f, 0, 0);
                    selectorPersonaje1P--;
                }
            }
            /////////////////////////////////////// JUGADOR 2 //////////////////////////////////////
            if (Input.GetKeyDown(KeyCode.D) && playerSeleccionado2P)
            {
                // Same five-slot wrap as player one, driven by D and A.
                if (cursor2P.transform.position.x > 7.4)
                {
                    cursor2P.transform.position = new Vector3(-8.12f, 4f, 0);
                    selectorPersonaje2P = 0;
                }
                else
                {
                    cursor2P.transform.position += new Vector3(4f, 0, 0);
                    selectorPersonaje2P++;
                }
            }
            if (Input.GetKeyDown(KeyCode.A) && playerSeleccionado2P)
            {
                if (cursor2P.transform.position.x < -6.81f)
                {
                    cursor2P.transform.position = new Vector3(7.88f, 4f, 0);
                    selectorPersonaje2P = 4;
                }
                else
                {
                    cursor2P.transform.position += new Vector3(-4f, 0, 0);
                    selectorPersonaje2P--;
                }
            }

            // GetButton is true on every frame the button is held. P2_Fire locks the arrow-key
            // cursor, and the switch lights the portrait at its index, doing nothing for values
            // outside 0 to 4.
            if(Input.GetButton("P2_Fire"))
            {
                p1Elegido = true;
                playerSeleccionado1P = false;
                sonidoMenu.Play();

                switch (selectorPersonaje1P)
                {
                    case 0:
                        selectPlayer1P[0].SetActive(true);
                        break;
                    case 1:
                        selectPlayer1P[1].SetActive(true);
                        break;
                    case 2:
                        selectPlayer1P[2].SetActive(true);
                        break;
                    case 3:
                        selectPlayer1P[3].SetActive(true);
                        break;
                    case 4:
                        selectPlayer1P[4].SetActive(true);
                        break;
                }
            }
            // P1_Fire locks the cursor moved with D and A.
            if (Input.GetButton("P1_Fire"))
            {
                sonidoMenu.Play();
                p2Elegido = true;
                playerSeleccionado2P = false;
                switch (selectorPersonaje2P)
                {
                    case 0:
                        selectPlayer2P[0].SetActive(true);
                        break;
                    case 1:
                        selectPlayer2P[1].SetActive(true);
                        break;
                    case 2:
                        selectPlayer2P[2].SetActive(true);
                        break;
                    case 3:
                        selectPlayer2P[3].SetActive(true);
                        break;
                    case 4:
                        selectPlayer2P[4].SetActive(true);
                        break;
                }
            }

            // Nothing clears either flag, so this block runs again on every later frame until the
            // scene changes.
            if (p1Elegido && p2Elegido)
            {
                TextoLava.SetActive(false);
                audioPlay = true;
                animator.SetBool("PlayMenu", true);
                cursor1P.SetActive(false);
                cursor2P.SetActive(false);
                AnimacionStartPartida.GetComponent<Animator>().SetBool("start", true);
                MenuTele.SetActive(false);
                tres.SetActive(true);
                // The keys follow the fire buttons: selector1 gets the index confirmed with
                // P1_Fire, and selector2 the one confirmed with P2_Fire.
                ES3.Save<int>("selector1", selectorPersonaje2P);
                ES3.Save<int>("selector2", selectorPersonaje1P);
                ES3.Save<bool>("nuevaPartida", true);
                // PlayScene is found by name, so renaming it breaks the delayed scene load.
                Invoke("PlayScene", 1.0f);
            }
        }
    }

    private void PlayScene()
    {
        SceneManager.LoadScene("Main");
    }
}
