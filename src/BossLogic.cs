/*
 * Runs the boss fight as a state machine advanced every physics step. Start caches components,
 * hides the hitbox and plays the intro voice. FixedUpdate lowers the parent object until it is
 * below height 2, then runs Etapas and enables the hitbox. Stage 1 alternates rest and attack
 * timers while vida is not negative, and stage 2 freezes the player and loads the win scene.
 * Shuriken hits lower vida and pass the same damage to the health bar.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class BossLogic : MonoBehaviour {

public int vida;
public float tiempoDescanso = 15;
public float tiempoAtaque = 10;
public float Disparo = 5;

Vector3 posicionRef;
Animator anim;
public GameObject BossPadre;
Rigidbody2D rigidBossPadre;
public GameObject Fuego;
public Transform Spawn;
public float tiempoIntro;
public bool accionAtaque;
public bool terminoIntro;
public bool terminoE1;
public bool terminoE2;
public bool terminoE3;
public bool ataque;
SpriteRenderer sprBoss;
/// <summary>
/// 1 is the fight loop and 2 the ending; nothing sets it back to 1.
/// </summary>
int etapa = 1;
public GameObject[] trampasE2;
GameObject[] ballestasE2;
Vector3 posFianl;
GameObject Ballesta;


public GameObject player;
Player_Controler controlPlayerRef;
public AudioClip vozIntro;
public AudioClip vozAtaque;
public AudioClip vozMuerte;
AudioSource voz;
public GameObject barraVida;
BoxCollider2D ColliderRef;

    void Start()
    {
        anim = GetComponent<Animator>();
        posicionRef = BossPadre.transform.position;
        ColliderRef = GetComponent<BoxCollider2D>();
        ColliderRef.enabled = false;
        
        sprBoss = GetComponent<SpriteRenderer>();
        posFianl = new Vector3 (-4,-5,-0);

        rigidBossPadre = BossPadre.GetComponent<Rigidbody2D>();

        Ballesta = GameObject.FindGameObjectWithTag("Trampas");
        
        player = GameObject.FindGameObjectWithTag("Player");
        controlPlayerRef = player.GetComponent<Player_Controler>();

        voz = GetComponent<AudioSource>();

        voz.clip = vozIntro;

        voz.Play();
    
    }


    /// <summary>
    /// SendMessage finds Daño by name on barraVida's components, so the bar's own count falls in
    /// step with vida.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == ("Shuriken"))
        {
            vida--;
            sprBoss.color = Color.red;
            barraVida.SendMessage("Daño",1f);
        }
    }

    void FixedUpdate()
    {
        // Reset every step, so the red tint from a hit lasts only until the next physics step.
        sprBoss.color =Color.white;     
    
        if(posicionRef.y >= 2 && !terminoIntro )
        {
            anim.enabled = false;
            Intro();
        }
        else
        {
            terminoIntro = true;
            anim.enabled = true;
        }

        if(terminoIntro)
        {
            Etapas();
            ColliderRef.enabled = true;
        }
       
        
    }

    void Intro()
    {
       
      // Descent slows near the bottom: each second y loses 20% of itself, so from 10 it reaches 2
      // after about 8 seconds.
      posicionRef.y -= posicionRef.y * 0.2f * Time.deltaTime;

      BossPadre.transform.position =  posicionRef;
    }

    void Etapas()
    {
       
        switch (etapa)
        {
            case 1 :
            {
                // The fight goes on at vida 0; only a negative vida moves to the ending.
                if(vida >=0)
                {
                    if(!ataque)
                    {
                        anim.Play("Boss_idle");
                        if(tiempoDescanso >= 9)
                        {
                            // Rest decays by 10% per second; from 15 it drops below 9 after about
                            // 5 seconds.
                            tiempoDescanso -= tiempoDescanso * 0.1f * Time.deltaTime;
                        }
                        else
                        {
                            ataque = true;
                            voz.clip = vozAtaque;
                            voz.Play();
                            

                        }
                    }

                    else if(ataque)
                    {
                        anim.Play("Boss_attack");
                        if(tiempoAtaque >= 9)
                        {
                           
                            // A flame spawns on every physics step while attacking, not once per
                            // attack.
                            Instantiate(Fuego, Spawn.position, Spawn.rotation);
                            tiempoAtaque -= tiempoAtaque * 0.1f * Time.deltaTime;
                        }
                        else
                        {
                            // Later attacks start at 20 instead of the initial 10, so they last
                            // about 8 seconds rather than about 1.
                            tiempoAtaque = 20
                            ;
                            tiempoDescanso = 15;
                            ataque = false;
                        }

                    }
                }
                else
                {
                    etapa = 2;
                    voz.clip = vozMuerte;
                    voz.Play();
                }
            }
          
            break;
            case 2 :
            {
                //AQUI ESTA EL FINAL
                    ColliderRef.enabled = false;
                    anim.Play("Boss_Final");
                    controlPlayerRef.enabled = false;
                    // This runs every step in stage 2 and schedules another call each time; the
                    // first one fires 7 seconds after the ending starts.
                    Invoke("CambiarEscenaGanar", 7);
                    
            }
           
            break;
        }
    }

    void CambiarEscenaGanar()
    {
        SceneManager.LoadScene("Ganar");
    }
}
