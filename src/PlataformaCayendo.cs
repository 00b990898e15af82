using UnityEngine;

/// <summary>
/// Platform that falls FallDelay seconds after the player touches it and returns to its start
/// RespawnDelay seconds later.
/// </summary>
public class PlataformaCayendo : MonoBehaviour {

Rigidbody2D rb2d;   //Rb de la plataforma
BoxCollider2D pc2d; //Collider de la plataforma
Vector3 start;      //Restaurar a la posicion original de la plataforma

public float FallDelay = 1f;    //Tiempo que tarda en caer
public float RespawnDelay = 5f; //Tiempo que tarda en respawnear

float gravedad, masa;
public Vector2 impulso;

Vector2 Fuerza_resul, aceleracion, velocidad, posicion;

Animator anim;
    
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        pc2d = GetComponent<BoxCollider2D>();

        start = transform.position;

        gravedad = rb2d.gravityScale;
        masa = rb2d.mass;

        anim = GetComponent<Animator>();
    }

    void Update()
    {
        CalculosFisicos();
    }

    //evento para detectar si el jugador toca la plataforma para que caiga
    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.CompareTag("Player"))
        {
            // Each new contact queues another fall and respawn pair, so repeated touches stack
            // extra calls.
            Invoke("Fall",FallDelay);
            Invoke("Respawn",FallDelay + RespawnDelay);
        }
    }

    void Fall()
    {
        rb2d.isKinematic = false;
        // Turning the collider into a trigger lets the platform fall through the level.
        pc2d.isTrigger = true; 
    }

    void Respawn()
    {
        transform.position = start;
        rb2d.isKinematic = true;
        rb2d.velocity = Vector3.zero;
        pc2d.isTrigger = false;
    }

    /// <summary>
    /// The values computed here are stored in fields only and are not applied to the platform.
    /// </summary>
    void CalculosFisicos()
    {
        Fuerza_resul = impulso;   //Ver cuales son las fuerzas involucradas
        aceleracion = Fuerza_resul / masa;  //Aceleracion obtenida
        velocidad = velocidad + aceleracion * Time.deltaTime;   //Velocidad obtenida
        posicion = posicion + velocidad * Time.deltaTime + 0 * aceleracion * Mathf.Pow(Time.deltaTime,2); //Posición obtenida

    }
}
