/*
 * Counts jumps. Touching Floor refills the count, enables jumping and parents this object's parent
 * to the floor so it rides along, and leaving the floor detaches it. restarSalto spends a jump
 * and, at zero, spawns particles a unit below and disables jumping until the next landing.
 */
using UnityEngine;

public class PisarSuelo : MonoBehaviour {

    bool inGround;

    bool canJump;

    public int contadorSaltos = 2;
    private int contadorSaltosActual;

    public GameObject particulasSalto;

    // Use this for initialization
    void Start () {
        contadorSaltosActual = contadorSaltos;
	}

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Floor"))
        {
            canJump = true;
            inGround = true;
            contadorSaltosActual = contadorSaltos;
            // This object needs a parent, since it is that parent that gets reparented.
            transform.parent.gameObject.transform.parent = collision.transform;
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Floor"))
        {
            inGround = false;
            transform.parent.gameObject.transform.parent = null;
        }
    }

    public void restarSalto()
    {
        contadorSaltosActual -= 1;

        if(contadorSaltosActual <= 0)
        {
            Instantiate(particulasSalto, transform.position - new Vector3(0f, 1f, 0f), Quaternion.identity);
            canJump = false;
        }

    }

    public bool getCanJump()
    {
        return canJump;
    }
}
