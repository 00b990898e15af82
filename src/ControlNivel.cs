/*
 * Removes level obstacles once the player holds the matching vases. Every frame it walks the
 * player's inventory, which Check_Ground fills with the names of collected objects, and destroys
 * the obstacle tied to each known name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class ControlNivel : MonoBehaviour {
GameObject playerRef;
Player_Controler playerLogicRef;
List<string> inventarioPlayer; 

public GameObject obstaculo1;
public GameObject obstaculo2;
public GameObject obstaculo3;
public GameObject obstaculo4;
public GameObject obstaculo5;
void Start()
{
    playerRef = GameObject.FindGameObjectWithTag("Player");
    playerLogicRef = playerRef.GetComponent<Player_Controler>();

    // This is the same List instance as the player's Inventario, so items added later show up here
    // without reading it again.
    inventarioPlayer = playerLogicRef.Inventario;
}


    void Update()
    {

        foreach(string elemento in inventarioPlayer)    //Con esto recorro el inventario del jugador el cual se llena al tocar el objeto vasija
        {
            if(elemento == "VasijaHuo Variant")         //Dependiendo el nombre obtenido a partir del gameobject, el objetp destruira su rspectivo enemigo en el escenario
            {
               // A destroyed object compares as false in Unity, so once it is gone its name no
               // longer leads to Destroy on later frames; unknown names are skipped.
               if (obstaculo1)
                {
                            Destroy(obstaculo1);  
                } 
            }
            else if(elemento == "VasijaXueDi" )
            {
                if (obstaculo2)
                {
                            Destroy(obstaculo2);  
                }
            }
             else if(elemento == "VasijaTeiwan" )
            {
                if (obstaculo3)
                {
                            Destroy(obstaculo3);  
                } 
            }

            else if(elemento == "VasijaHehua" )
            {
                if (obstaculo4)
                {
                            Destroy(obstaculo4);  
                }
            }
            
             else if (elemento == "VasijaLong")
            {
                if (obstaculo5)
                {
                            Destroy(obstaculo5);  
                } 
            }
        }
    }
}
