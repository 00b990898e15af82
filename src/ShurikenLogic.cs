/*
 * Moves a thrown shuriken horizontally in the direction the player faces and removes it later or
 * on contact. Awake looks up the tagged player and boss, and Start reads the player's scale to
 * pick the sign of the speed. Walls, ground and ceiling freeze it in place, while boss, enemy or
 * fire contacts destroy it at once.
 */
using UnityEngine;

public class ShurikenLogic : MonoBehaviour
{
    public float VelShuriken;
    private Rigidbody2D RbShuriken;
    public float Alcance;
    public GameObject Player;
    private Transform PlayerTranform;
    private GameObject BossRef;
    private GameObject mascara;
    private BossLogic bossLogicRef;


    private void Awake()
    {
        RbShuriken = GetComponent<Rigidbody2D>();

        Player = GameObject.FindGameObjectWithTag("Player");

        BossRef = GameObject.FindGameObjectWithTag("Boss");

        if (BossRef)
        {
            bossLogicRef = BossRef.GetComponent<BossLogic>();
        }
        
        // Awake assumes an object tagged Player exists; only the boss lookup is guarded.
        PlayerTranform = Player.transform;
    }

    private void Start()
    {
       // A positive x scale means facing right, so VelShuriken 8 gives velocity x 8 and anything
       // else gives -8, with vertical velocity kept.
       if (PlayerTranform.localScale.x > 0)
       {
           RbShuriken.velocity = new Vector2(VelShuriken, RbShuriken.velocity.y);
       }
       else
       {
           RbShuriken.velocity = new Vector2(VelShuriken * -1, RbShuriken.velocity.y); 
       }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Pared" || col.gameObject.tag == "Ground" || col.gameObject.tag == "Techo")
        {
            // Turning off simulation leaves the shuriken stuck where it hit until the timed
            // destroy removes it.
            RbShuriken.simulated = false;
        }
        if (col.gameObject.tag == "Boss" || col.gameObject.tag == "Enemigo" || col.gameObject.tag == "Fuego")
        {
            Destroy(gameObject);
        }
    }

    void FixedUpdate()
    {
       
           // Asks Unity to destroy the shuriken Alcance seconds after the call, and this request
           // is made on every physics step.
           Destroy(this.gameObject,Alcance);
      
    }
}
