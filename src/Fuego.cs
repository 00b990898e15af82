/*
 * Moves a flame projectile at a fixed velocity each physics step and removes it on contact.
 * Touching a Techo object destroys it. Touching the player costs a life unless the player is
 * dodging, and then destroys the flame.
 */
using UnityEngine;

public class Fuego : MonoBehaviour {

    Rigidbody2D rigidFuego2D;

    public Vector3 Fimpulso;

    bool impacto;

    public bool abajo;

    public GameObject player;
    private Player_Controler controlPlayer;

    void Start()
    {
        // Forced to true at start, so the inspector value is ignored and the flame flies along
        // minus Fimpulso, drawn upside down.
        abajo = true;
        rigidFuego2D = GetComponent<Rigidbody2D>();
        controlPlayer = player.GetComponent<Player_Controler>();
    }

   
    void MovimientoFuego(Vector3 impulso, bool direccion)
    {
        if(!impacto)
        {
            
        
            if (abajo)
            {
                transform.localScale = new Vector3(1,-1,1);
                // impulso is a copy of the Vector3, so Fimpulso itself is not flipped.
                impulso *= -1;
            }
            else if (!abajo)
            {
                transform.localScale = new Vector3(1,1,1);
            }
           

            // Velocity is reassigned every step, so the force added below affects only a single
            // step.
            rigidFuego2D.velocity = impulso;
            rigidFuego2D.AddForce(Vector2.down + rigidFuego2D.velocity * Time.deltaTime);
        }
        else{
                rigidFuego2D.simulated = false;
            }
    }

    private void FixedUpdate()
    {
        MovimientoFuego(Fimpulso, abajo);
    }

    void OnCollisionEnter2D(Collision2D colFuego)
    {
        if (colFuego.gameObject.tag == ("Techo"))
        {
            impacto = true;
            Destroy(gameObject);
        }

        if (colFuego.gameObject.tag == ("Player"))
        {
            // Unless dodging, the player loses a life here directly, without going through the
            // invulnerability window in Check_Ground.
            if (!controlPlayer.Esquivar)
            {
                controlPlayer.Vidas--;
            }
            Destroy(gameObject);
        }
    
    }
}
