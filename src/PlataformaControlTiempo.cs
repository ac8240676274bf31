using UnityEngine;
using UnityEngine.Events;

//Script para controlar la velocidad de todos los objetos del juego

public class PlataformaControlTiempo : MonoBehaviour
{
    //Singleton
    public static PlataformaControlTiempo tiempo;

    //Variable de tiempo para hacer el cambio de la velocidad de todos los objetos del juego
    private float timer;

    //Variable del tiempo para que la velocidad de todos los objetos del juego empiezen a cambiar
    public float tiempoNuevaVelocidad; 

    //Variable en el propio inspector para meter la nueva velocidad cuando comienza el juego
    [Header("Velocidad Plataformas")]
    [Range(0.0f, 10f)]
    public float nuevaVelocidad;

    //Evento que llama a los objetos para que desde la propia clase de cada objeto actualice su velocidad
    public UnityEvent changeTime = new UnityEvent();

    private void Awake()
    {
        // Only the first instance becomes the shared one; a later duplicate removes only this
        // component.
        if(tiempo == null)
        {
            tiempo = this;
        }
        else
        {
            Destroy(this);
        }
    }

    //METDODO QUE CAMBIA LA VELOCIDAD DE LAS PLATFORMAS 
    private void Update()
    {
        // timer counts frames, not seconds, so the interval depends on frame rate.
        if (timer > tiempoNuevaVelocidad)
        {
            // Speed rises by 0.1 per interval until it reaches about 2.9, then stops changing and
            // listeners are no longer called.
            if (nuevaVelocidad < 2.9f)
            {
                nuevaVelocidad += 0.1f;
                timer = 0;
                if (changeTime != null) changeTime.Invoke();
            }
        }
        else
        {
            timer++;
        }
    }
}
