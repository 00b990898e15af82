/*
 * Controls the player. FixedUpdate turns horizontal input into force, with ground friction and a
 * speed cap. Update reads keys for sprint, jump requests, shots and a timed dodge. Check_Ground
 * writes Grounded and Rebote, and other components read or change Vidas, Municion, Inventario and
 * Esquivar. Setting Jump requests a jump, and SaltoYRebote performs it as a ground jump or a wall
 * rebound. Two stopwatches time the dodge: half a second hidden, then more than 3 seconds of
 * cooldown.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;


public class Player_Controler : MonoBehaviour {

public float Speed = 10f;
public float MaxSpeed;
public float JumpPower = 6.5f;
public bool Grounded, Rebote;
/// <summary>
/// Cleared for 0.7 s by EnemyKnockBack, which zeroes horizontal input.
/// </summary>
bool Movement = true;

public bool sprint; //Para ver si el jugador esta sprintando y se ejecute la animacion

private Rigidbody2D rb2d;   //Para acceder al Rigidbody2d
Animator anim;              //Para acceder al Animator
SpriteRenderer spr;         //Para acceder al sprite renderer
float Tiempo_invisible;     //Cuanto tiempo estaremos invencible

/// <summary>
/// Jump is a request that is used only when grounded or on a wall; until then it stays set and
/// fires at the next such contact.
/// </summary>
bool Jump,DoubleJump;  
Collision2D CollisionRef;

public float Disparo;
//Inventario de Player
public List <string> Inventario;
public int Vidas;
public int Municion;





public Transform ShotSpawn;                         //Con esto me sirve para que el disparo salga de donde esta
public GameObject ShurikenPrefab;                   //Con esto sarara el shuriken
BoxCollider2D colliderRef;
public bool Esquivar;
public GameObject particulaHumo;                    //Particula de humo para cuando se active la habilidad

private Stopwatch tiempoDesaparecido;

private Stopwatch tiempoEspera; 
public double tiempoHabilidad;
public double espera;             

/// <summary>
/// Lets the first dodge skip the cooldown, because the cooldown stopwatch has not run yet.
/// </summary>
bool primeraHab;


    
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        spr = GetComponent<SpriteRenderer>();
        colliderRef = GetComponent<BoxCollider2D>();

        tiempoDesaparecido = new Stopwatch();
        tiempoEspera = new Stopwatch();

        primeraHab = true;
    }

    void FixedUpdate()
    {
        anim.SetFloat("Speed", Mathf.Abs(rb2d.velocity.x));
        anim.SetBool("Grounded", Grounded);
        

        Vector3 finalVel = rb2d.velocity;
        // Ground friction: at 50 steps per second, x speed falls to about 0.5% after one second
        // (0.9^50).
        finalVel.x *= 0.9f;

        if(Grounded)
        {
            rb2d.velocity = finalVel;
        }



        float h = Input.GetAxis("Horizontal");

        if(!Movement)
        {
            h = 0;
        } 

        
        
        // The force scales with Speed, which sprinting switches between 500 and 950.
        rb2d.AddForce(Vector2.right * Speed * h);


        float limitSpeed = Mathf.Clamp(rb2d.velocity.x, -MaxSpeed, MaxSpeed);
        rb2d.velocity = new Vector2 (limitSpeed, rb2d.velocity.y);

       
        //Movimiento hacia la derecha
        if(h > 0.1f)
        {
            // Facing is kept in the x scale, which SaltoYRebote reads for the rebound direction;
            // input within 0.1 of zero leaves it unchanged.
            transform.localScale = new Vector3(1,1,1);
        }
        //Cambiar la direccion del sprites
        if(h < -0.1f)
        {
          transform.localScale = new Vector3(-1,1,1);        
        }
       
       
    }
    // Key presses last one frame, so they are read every frame; a frame may have no physics step.
    // While paused (timeScale 0) no action is taken, as FixedUpdate does not run then.
    void Update()
    {
        //Se hara la funcion:
        if(Time.timeScale > 0)
        {
            AccionesJugador();
        }
    }

    void OnBecameInvisible() 
    {
        // Moves the player to the world origin when its renderer leaves every camera's view.
        transform.position = Vector3.zero;
    }

    //Funcion que me sirve para que el jugador de un salto
    public void EnemyJump()
    {
        Jump = true;
    }
    public void EnemyKnockBack( float enemyPosX )
    {
        Jump = true;
        // side points toward the enemy and the push goes the other way: with the enemy at x 5 and
        // the player at 3, side is 1 and the push is to the left.
        float side = Mathf.Sign(enemyPosX-transform.position.x);
        rb2d.AddForce(Vector2.left*side*JumpPower, ForceMode2D.Impulse);
        Movement = false;
        Invoke("EnableMovement",0.7f);
        spr.color = Color.red;
    }

    void EnableMovement()
    {
        Movement = true;
        spr.color = Color.white;
    }

    public void SetMunicion(int municion)
    { 
        Municion = municion;
    }

    public int GetMunicion()
    {
        return Municion; 
    }

    void AccionesJugador()
    {
        
        if(Grounded)
        {
            // Sprint changes register only on frames when the player is grounded.
            if(Input.GetKeyDown(KeyCode.LeftShift))
            {
                sprint = true;
                Speed = 950;
            }
            else if(Input.GetKeyUp(KeyCode.LeftShift))
            {
                sprint = false;
                Speed = 500;
            }
        }
        if(Input.GetKeyDown(KeyCode.Space))
        {
            if(Grounded)
            {
                Jump = true;
            }
            else if (Rebote)
            {
                Jump = true;
            }
        }


        DisparoDelJugador();
        SaltoYRebote();
        Hablilidad();
    }

    void DisparoDelJugador()
    {
      if(Input.GetKeyDown(KeyCode.Mouse0) && Municion != 0)
        {
            Instantiate(ShurikenPrefab, ShotSpawn.position, ShotSpawn.rotation);
            Municion --;
            
        }  
    }

    void Hablilidad()
    {
        // Stopwatches measure real time and are not affected by Time.timeScale.
        tiempoHabilidad = System.TimeSpan.FromMilliseconds(tiempoDesaparecido.ElapsedMilliseconds).TotalSeconds;
        espera = System.TimeSpan.FromMilliseconds(tiempoEspera.ElapsedMilliseconds).TotalSeconds;

        // The dodge ends after half a second: the sprite shows again, hits count again and the
        // cooldown stopwatch starts.
        if(tiempoHabilidad > 0.5)
        {
            spr.color = Color.white;
            Esquivar = false;

            tiempoDesaparecido.Stop();
            tiempoDesaparecido.Reset();
            
            tiempoEspera.Start();

        }



        if(Input.GetKeyDown(KeyCode.LeftAlt) && !tiempoDesaparecido.IsRunning)
        {
            // Example: a dodge at 0 s ends near 0.5 s, so the next one is accepted after about 3.5
            // s.
            if(espera > 3 || primeraHab)
            {
                primeraHab = false;

                tiempoDesaparecido.Start();
                tiempoEspera.Stop();
                tiempoEspera.Reset();
                
                Esquivar = true;
                Instantiate(particulaHumo, ShotSpawn.position, ShotSpawn.rotation);
                // The clear colour hides the sprite, and Esquivar makes Check_Ground and Fuego
                // ignore hits.
                spr.color = Color.clear;
            }
        }
    }


    void SaltoYRebote()
    {
        if(Jump && Grounded)
        {
            // Zeroing vertical speed first gives the same jump height whether the player is rising
            // or falling; the return prevents a rebound in the same call.
            rb2d.velocity = new Vector2(rb2d.velocity.x,0);
            rb2d.AddForce(Vector2.up * JumpPower, ForceMode2D.Impulse);
            Jump = false;
            return;
        }

        if(Jump && Rebote)
        {
            // A rebound goes up and away from the facing direction and flips facing, so repeated
            // rebounds alternate sides.
            if(transform.localScale.x > 0)
            {
                rb2d.AddForce(new Vector2(-1,1) * JumpPower, ForceMode2D.Impulse);
                transform.localScale = new Vector3(-1,1,1);
                Jump = false;
            }
            else
            {
                rb2d.AddForce(new Vector2(1,1) * JumpPower, ForceMode2D.Impulse);
                transform.localScale = new Vector3(1,1,1);
                Jump = false; 
            }


        }
    }

 }
