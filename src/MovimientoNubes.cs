/*
 * Places a cloud at a random height and uniform scale once at start, then slides it left at
 * velocidad units per second.
 */
using UnityEngine;

public class MovimientoNubes : MonoBehaviour {
  
    //CoordenadaY
    float randomY;

    //scala
    float randomScale;

    public float maxY;
    public float minY;
    public float minScale;
    public float maxScale;
    public float velocidad;

    private void Start()
    {
        randomY = Random.Range(minY, maxY);
        randomScale = Random.Range(minScale, maxScale);
        transform.position = new Vector3(transform.position.x, randomY, transform.position.z);
        transform.localScale = Vector3.one * randomScale;
    }

    // Update is called once per frame
    void Update () {
        // Scaled by deltaTime, so the speed does not depend on frame rate.
        transform.position += Vector3.left * velocidad * Time.deltaTime; 
    }
}
