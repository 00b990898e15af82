/*
 * Loads scenes from player events. A trigger object named WarpFinal or WarpUtakata sends the
 * touching player to its scene, and every frame each instance loads Perder once the player's lives
 * reach zero or below.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControladorEscenas : MonoBehaviour {

string nombreWarp;
public GameObject playerRef;
public Player_Controler playerLogicRef;

    void Start()
    {
        playerRef = GameObject.FindGameObjectWithTag("Player");
        playerLogicRef = playerRef.GetComponent<Player_Controler>();
        // The warp's destination depends on this object's name, read once at start.
        nombreWarp = gameObject.name;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(nombreWarp == "WarpFinal"
        && col.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("Final");        
        }

        if(nombreWarp == "WarpUtakata"
        && col.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("Utakata");        
        }

    }


    void Update()
    {
        if(playerLogicRef.Vidas <= 0)
        {
            SceneManager.LoadScene("Perder");

        }
    }
}
