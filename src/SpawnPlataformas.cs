/*
 * Spawns platforms at y = 6 in three fixed columns on each side of x = 0, when some other code
 * calls GenerarPlataformas. Update throttles this through tiempoEspera, which it sets every fourth
 * frame, so repeated calls within a few frames spawn once. Each column is chosen independently by
 * a coin flip, and a side that gets none receives one platform in a random column. Every
 * successful call therefore creates between two and six platforms. Escape reloads scene index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

// generara plataformas aleatoriamente en cada columna
// 3 columnas

public class SpawnPlataformas : MonoBehaviour
{
    /// <summary>
    /// Static access point; the first instance to wake wins.
    /// </summary>
    public static SpawnPlataformas spawn;

    //prefab
    [Header("Prefab Plataforma")]
    public GameObject prefabPlataforma;

    //Separacion entre plataformas
    [Header("Separación Plataformas")]
    [Range(1f, 1.3f)]
    public float factorSeparacionPlataforma;

    //Para que no se llame a las funciones todo el rato en el update
    private bool tiempoEspera;

    private float timer;

    private void Awake()
    {
        if (spawn == null)
        {
            spawn = this;
        }
        else
        {
            // Removes only this component, not its GameObject.
            Destroy(this);
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }

        // timer counts frames, not seconds. From 0 it reaches 3 on the fourth Update, which arms
        // tiempoEspera and resets the count.
        if (timer > 2)
        {
                tiempoEspera = true;
                timer = 0;
            
        }
        else
        {
            timer++;
        }
    }
    public void GenerarPlataformas()
    {
        if (tiempoEspera)
        {
            // Clearing the flag at once makes further calls do nothing until Update arms it again.
            tiempoEspera = false;

            bool derecha1 = boolAleatorio();
            bool derecha2 = boolAleatorio();
            bool derecha3 = boolAleatorio();
            bool izquierda1 = boolAleatorio();
            bool izquierda2 = boolAleatorio();
            bool izquierda3 = boolAleatorio();
            //de 1 generar 3 plataformas


            InstanciarPlataforma(derecha1, 1.6f * factorSeparacionPlataforma);
            // Column x positions scale with the separation factor. For example, at 1.3 the right
            // columns sit at 2.08, 5.98 and 9.88.
            InstanciarPlataforma(derecha2, 4.6f * factorSeparacionPlataforma);
            InstanciarPlataforma(derecha3, 7.6f * factorSeparacionPlataforma);

            //si ninguna se ha generado
            if ((derecha1 == false) && (derecha2 == false) && (derecha3 == false))
            {
                InstanciarPlataformaPosAleatoria(false);

            }

            //instanciar de -1 a -3

            //de 1 generar 3 plataformas
            
            InstanciarPlataforma(izquierda1, -(7.5f * factorSeparacionPlataforma));
            InstanciarPlataforma(izquierda2, -(4.8f * factorSeparacionPlataforma));
            InstanciarPlataforma(izquierda3, -(1.9f * factorSeparacionPlataforma));

            //si ninguna se ha generado
            if ((izquierda1 == false) && (izquierda2 == false) && (izquierda3 == false))
            {
                InstanciarPlataformaPosAleatoria(true);
            }
        }
        
    }

    void InstanciarPlataforma(bool generar, float pos)
    {
        if (generar)
        {
            GameObject clon = Instantiate(prefabPlataforma, new Vector3(pos, 6, 0), Quaternion.identity);
            // Every clone has Init called on its MovimientoPlataforma right after creation.
            clon.GetComponent<MovimientoPlataforma>().Init();
        }
    }

    /// <summary>
    /// ladoIzquierdo true picks a left-side column, false a right-side one; the three columns are
    /// equally likely.
    /// </summary>
    void InstanciarPlataformaPosAleatoria(bool ladoIzquierdo)
    {
        // The integer Random.Range excludes its upper bound, so i is 0, 1 or 2.
        int i = Random.Range(0, 3);
        float primera;
        float segunda;
        float tercera;
        if (ladoIzquierdo)
        {
            primera = -(7.5f * factorSeparacionPlataforma);
            segunda = -(4.8f * factorSeparacionPlataforma);
            tercera = -(1.9f * factorSeparacionPlataforma);
        }
        else
        {
            primera = 1.6f * factorSeparacionPlataforma;
            segunda = 4.6f * factorSeparacionPlataforma;
            tercera = 7.6f * factorSeparacionPlataforma;
        }
        if (i == 0)
        {
            GameObject clon = Instantiate(prefabPlataforma, new Vector3(primera, 6, 0), Quaternion.identity);
            clon.GetComponent<MovimientoPlataforma>().Init();
        }
        if (i == 1)
        {
            GameObject clon = Instantiate(prefabPlataforma, new Vector3(segunda, 6, 0), Quaternion.identity);
            clon.GetComponent<MovimientoPlataforma>().Init();
        }
        if (i == 2)
        {
            GameObject clon = Instantiate(prefabPlataforma, new Vector3(tercera, 6, 0), Quaternion.identity);
            clon.GetComponent<MovimientoPlataforma>().Init();
        }
    }

    bool boolAleatorio()
    {
        // Returns 0 or 1, giving true and false an even chance.
        int i = Random.Range(0, 2);

        if(i == 0)
            return(false);
        return (true);
    }
}
