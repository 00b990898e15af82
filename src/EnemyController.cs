using UnityEngine;

/// <summary>
/// Patrolling enemy that turns around whenever its horizontal speed falls to almost zero, as when
/// it hits a wall.
/// </summary>
public class EnemyController : MonoBehaviour {

 private GameObject playerRef;
 private Rigidbody2D rb2d;
  
 public float MaxSpeed = 1f;
 public float Speed = 1f;
    // Start is called before the first frame update
    void Start()
    {
        playerRef = GameObject.FindGameObjectWithTag("Player");
        rb2d = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        ModoPatrulla();
    }

    private void ModoPatrulla()
    {
        rb2d.AddForce(Vector2.right * Speed);
        float limitSpeed = Mathf.Clamp(rb2d.velocity.x, -MaxSpeed, MaxSpeed);
        rb2d.velocity = new Vector2(limitSpeed, rb2d.velocity.y);

        //Esto lo hacemos para llegar a un punto inverso si ya llego a su limite

        if(rb2d.velocity.x > -0.01f && rb2d.velocity.x < 0.01f)
        {
            Speed = -Speed;
            rb2d.velocity = new Vector2(Speed, rb2d.velocity.y);
        }
        //Cambiar la direccion del sprites
        if(Speed < 0)
        {
          transform.localScale = new Vector3(-1,1,1);                   
        }
        else if(Speed >0)
        {
          transform.localScale = new Vector3(1,1,1);  
        }

    }

    void OnCollisionEnter2D(Collision2D collision) 
    {
        if(collision.gameObject.tag == ("Shuriken"))
        {
           Destroy(gameObject);
        }
    }


}
