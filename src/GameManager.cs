using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives of both players across the rounds of a match (a round is one load of Main), and the
/// bullet animation of the character each player chose in the menu.
/// </summary>
public class GameManager : MonoBehaviour
{
    //Singleton
    public static GameManager gm;

    //Vidas de cada jugador al empezar una partida
    public int vidasIniciales = 3;

    //Animaciones de la bala de los cinco personajes del menu, en el orden de sus casillas
    public RuntimeAnimatorController[] animacionesDisparo;

    //vidas[1] del jugador 1, vidas[2] del jugador 2
    private int[] vidas = new int[3];

    private void Awake()
    {
        if (gm == null)
        {
            gm = this;
        }
        else
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// A new match (flag saved by the menu or the end screen) gives both players full lives;
    /// otherwise the lives saved by the last round are kept.
    /// </summary>
    void Start()
    {
        if (ES3.Load<bool>("nuevaPartida"))
        {
            ES3.Save<int>("vidas1", vidasIniciales);
            ES3.Save<int>("vidas2", vidasIniciales);
            ES3.Save<bool>("nuevaPartida", false);
        }
        vidas[1] = ES3.Load<int>("vidas1");
        vidas[2] = ES3.Load<int>("vidas2");
    }

    /// <summary>
    /// One second later Main loads again for the next round, or Final when that player has no
    /// life left.
    /// </summary>
    public void RestarVida(int jugador)
    {
        vidas[jugador]--;
        ES3.Save<int>("vidas" + jugador, vidas[jugador]);
        if (vidas[jugador] > 0)
            Invoke("SiguienteRonda", 1.0f);
        else
            Invoke("FinPartida", 1.0f);
    }

    // El jugador 1 es el del cursor A/D ("selector1") y el 2 el de las flechas ("selector2").
    public RuntimeAnimatorController DisparoSprite(int jugador)
    {
        return animacionesDisparo[ES3.Load<int>("selector" + jugador)];
    }

    private void SiguienteRonda()
    {
        SceneManager.LoadScene("Main");
    }

    private void FinPartida()
    {
        SceneManager.LoadScene("Final");
    }
}
