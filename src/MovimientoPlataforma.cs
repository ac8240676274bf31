using UnityEngine;

//Script que mueve las plataformas que aparecen aleatoriamente y que el personaje puede pisar y saltar 

public class MovimientoPlataforma : MonoBehaviour
{
    //Variable que controla la velocidad de la plataforma 
    [Header("Variable Velocidad Plataforma")]
    public float velocidadY;

//METODO INICIAL  PARA RECIBIR LA NUEVA VELOCIDAD
    public void Init()
    {
        // Takes the current shared speed so a newly spawned platform matches those already
        // falling.
        velocidadY = PlataformaControlTiempo.tiempo.nuevaVelocidad;
    }

    //METODO QUE CONTROLAA LA POSICION DE LA PLATAFORMA CADA FRAME
    void Update()
    {
        transform.position += new Vector3(0f, -velocidadY * Time.deltaTime);
        // Removing first keeps a single subscription even though this runs every frame;
        // AddListener alone would stack a copy per frame.
        PlataformaControlTiempo.tiempo.changeTime.RemoveListener(ModificarVelocidad);
        PlataformaControlTiempo.tiempo.changeTime.AddListener(ModificarVelocidad);
    }

    //METODO QUE CONTROLA LAS COLISIONES PARA DESTRUIR Y CREAR LAS PLATAFORMAS 
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //SI LA PLATAFORMA COLISIONA CON UNA GAMEOBJECT CON EL TAG DE ELIMINAR PLATAFORMAS LA PLATAFORMA SE DESTRUIRA
        if (collision.CompareTag("EliminarPlataformas")) Destroy(gameObject);
        //SI LA PLATAFORMA COLISIONA CON UN GAMEOBJECT CON EL TAG DE CREAR PALTAFORMAS SE GENERARA UNA NUEVA PLATAFORMA 
        if (collision.CompareTag("CrearPlataformas")) SpawnPlataformas.spawn.GenerarPlataformas();
    }

    //METODO QUE QUITA LA PLATAFORMA DESTRUIDA DEL EVENTO DE VELOCIDAD
    private void OnDestroy()
    {
        PlataformaControlTiempo.tiempo.changeTime.RemoveListener(ModificarVelocidad);
    }

    //METODO QUE CONTROL LAS VELOCIDADES DE LAS PLATAFORMAS
    public void ModificarVelocidad()
    {
        velocidadY = PlataformaControlTiempo.tiempo.nuevaVelocidad;
    }
}
