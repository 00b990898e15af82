/*
 * Drives a trap projectile that flies horizontally until it hits something, then stops and is
 * removed. Each physics step calls MovimientoTrampa, which sets velocity from Impulso and the
 * facing flag until Impacto is set. The collision and trigger handlers set Impacto and choose
 * between immediate and delayed destruction based on the tag hit and on whether the player is
 * dodging.
 */
using UnityEngine;

public class Trap : MonoBehaviour
{
    private Rigidbody2D RigidTrampa2D;
    public bool DireccionDerecha;
    private Vector2 TrampaPosicion;
    private Player_Controler ControlJugador;
    public GameObject Jugador;
    private bool Impacto;

    private Collision2D TrampaColicion;
    private BoxCollider2D ColliderRef;
    public Vector3 Impulso;
    public float Distancia;
    private SpriteRenderer sprPlayer;
    
    
    
    void Start()
    {
        Impacto = false;
        RigidTrampa2D = GetComponent<Rigidbody2D>();
        ColliderRef = GetComponent<BoxCollider2D>();
        
        // Start needs an object tagged Player carrying Player_Controler and SpriteRenderer.
        Jugador = GameObject.FindGameObjectWithTag("Player");
        ControlJugador = Jugador.GetComponent<Player_Controler>();
        
       sprPlayer = Jugador.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Velocity is overwritten every step, so the trap keeps a constant speed rather than
    /// accelerating.
    /// </summary>
    private void MovimientoTrampa(Vector3 impulso, bool direccionDerecha)
    {
        if (!Impacto)
        {
            if (direccionDerecha == true)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else if (direccionDerecha == false)
            {
                transform.localScale = new Vector3(-1, 1, 1);
                // The whole vector is negated, so an Impulso of (5, 2, 0) becomes velocity (-5,
                // -2) when facing left; z is dropped by the Vector2 conversion.
                impulso *= -1;
            }

            RigidTrampa2D.velocity = impulso;
            RigidTrampa2D.AddForce(Vector2.right + RigidTrampa2D.velocity * Time.deltaTime);
        }
        else 
        {
            // After impact, disabling simulation stops all physics so the trap stays put until
            // destroyed.
            RigidTrampa2D.simulated = false; 
        }
        
    }

    private void OnCollisionEnter2D(Collision2D trampaColicion)
    {
        
        
        if (trampaColicion.gameObject.tag == "Player" &&  !ControlJugador.Esquivar )
        {
            Impacto = true;
            Destroy(this.gameObject);
        }

        // When the player is dodging, the trap turns into a trigger so it passes through, and
        // lives Distancia more seconds.
        if (trampaColicion.gameObject.tag == "Player" && ControlJugador.Esquivar)
        {
            ColliderRef.isTrigger = true;
            Destroy(this.gameObject,Distancia);
        }
        
        else if (trampaColicion.gameObject.tag == "Pared" || trampaColicion.gameObject.tag == "Ground" ||trampaColicion.gameObject.tag == "Muro")
        {
            Impacto = true;
            Destroy(this.gameObject ,Distancia);
        }

        if (trampaColicion.gameObject.tag == "Techo")
        {
            Impacto = true;
            Destroy(this.gameObject);
        }

        if (trampaColicion.gameObject.tag == "Municion")
        {
            Impacto = true;
            Destroy(this.gameObject);
        } 
    }

    private void OnTriggerEnter2D(Collider2D trampaColicion)
    {
        if (trampaColicion.gameObject.tag == "Player" && !ControlJugador.Esquivar )
        {
            Impacto = true;
            Destroy(this.gameObject);
            // Destroy is deferred to the end of the frame, so this decrement still runs; only this
            // trigger path removes a life.
            ControlJugador.Vidas --;

        }

        if (trampaColicion.gameObject.tag == "Player" && ControlJugador)
        {
            ColliderRef.enabled = false;
            Destroy(this.gameObject,Distancia);
        }
        
        if (trampaColicion.gameObject.tag == "Pared" )
        {
            Destroy(this.gameObject);
        }
        
    }

    private void FixedUpdate()
    {
        MovimientoTrampa(Impulso , DireccionDerecha);
    }
}
