/*
 * Turns collisions into state on the Player_Controler found on this object or a parent. Ground,
 * ceiling and platform contacts set Grounded, platforms also reparent the player, walls set
 * Rebote, pickups change inventory, lives or ammo, and hazards cost a life. Update counts down a 3
 * second window after each hit, and further hits during that window are ignored.
 */
using UnityEngine;

public class Check_Ground : MonoBehaviour {
//Pasamos las rederencias necesarias
Player_Controler playerLogicRef;
Rigidbody2D rb2d;
float tiempoInvulnerable;
public bool vulnerable;
Animator anim;
SpriteRenderer spr;

void Start()
{
    playerLogicRef = GetComponentInParent<Player_Controler>();
    rb2d = GetComponentInParent<Rigidbody2D>();

    tiempoInvulnerable = 3;
    vulnerable = true;

    anim = GetComponent<Animator>();

    spr = GetComponent<SpriteRenderer>();
}

// Update is called once per frame
    void Update()
    {
        CheckVulnera();
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        //Si tocamos el suelo

        if (col.gameObject.tag == ("Platform"))
        {
            rb2d.velocity = Vector3.zero;
            // Parenting to the platform makes the player ride along with a moving platform's
            // transform; leaving the platform clears it.
            playerLogicRef.transform.parent = col.transform;
            playerLogicRef.Grounded = true;
        }
        if (col.gameObject.tag == ("Vasijas"))
        {
            // The pickup's object name is the string ControlNivel compares against its vase names.
            playerLogicRef.Inventario.Add(col.gameObject.name);
            Destroy(col.gameObject);
                
        }
        if (col.gameObject.tag == ("Vidas"))
        {
            playerLogicRef.Vidas++;
            Destroy(col.gameObject);
        }
        if (col.gameObject.tag == ("Municion"))
        {
            // Each ammo pickup adds 5 through the setter.
            playerLogicRef.SetMunicion(playerLogicRef.GetMunicion() + 5);
            Destroy(col.gameObject);
        }
        if (col.gameObject.tag == ("Pared"))
        {
            playerLogicRef.Rebote = true;
        }
        if(col.gameObject.tag == ("Fuego")
        || col.gameObject.tag == ("Flecha")
        || col.gameObject.tag == ("Boss")
        || col.gameObject.tag == ("Enemigo"))
        {
            // While dodging, the hit is ignored; otherwise only the first hit in each window
            // counts.
            if(!playerLogicRef.Esquivar)
            {
                if(vulnerable)
                {
                    playerLogicRef.Vidas--;
                    spr.color = Color.red;
                    vulnerable = false;
                }
            }
        }
    }
    
    void OnCollisionStay2D(Collision2D col)
    {
        // Techo counts as ground while touching it, and leaving it clears Grounded as the ground does.
        if (col.gameObject.tag == ("Ground") || col.gameObject.tag == ("Techo"))
        {
            playerLogicRef.Grounded = true;
        }
        if (col.gameObject.tag == ("Platform"))
        {
            playerLogicRef.transform.parent = col.transform;
            playerLogicRef.Grounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        //Si nos despegamos del Suelo
        if (col.gameObject.tag == ("Ground") || col.gameObject.tag == ("Techo"))
        {
            playerLogicRef.Grounded = false;
        }
        if (col.gameObject.tag == ("Platform"))
        {
            playerLogicRef.transform.parent = null;
            playerLogicRef.Grounded = false;
        }
        if (col.gameObject.tag == ("Pared"))
        {
            playerLogicRef.Rebote = false;
        }
    }

    /// <summary>
    /// Counts down in frame time: a hit at time t clears vulnerable, and at about t+3 seconds the
    /// window ends, the timer resets to 3 and the red tint is removed.
    /// </summary>
    void CheckVulnera()
    {
        if(!vulnerable)
        {
            tiempoInvulnerable -= Time.deltaTime;
            if (tiempoInvulnerable <= 0)
            {
                vulnerable = true;
                tiempoInvulnerable = 3;
                spr.color = Color.white;
            }
        }
    }   
}
