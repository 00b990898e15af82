/*
 * Fires projectiles from a fixed position on one or two independent timers. cont counts real
 * seconds and fires every TiempoDisparo, while cont2 advances only when DisparoDoble is set, at
 * velocidad units per second, and fires on reaching TiempoDisparo2.
 */
using UnityEngine;

public class SpawnFlechas : MonoBehaviour
{
    
    public float TiempoDisparo = 3.5f;
    public float TiempoDisparo2 = 3f;
    public float velocidad;
    private float cont;
    private float cont2;
    public  bool DisparoDoble;
    private Vector3 PosicionRef;
    
    public GameObject Proyectil;
    void Start()
    {
        // The origin is captured once, so later movement of this object does not move where
        // projectiles appear.
        PosicionRef = transform.position;
        cont = 0;
        cont2 = 0;
    }
    
    void Update()
    {

        if (DisparoDoble == true )
        {
            // With velocidad 2 and TiempoDisparo2 3, the second shot repeats every 1.5 seconds.
            cont2 += velocidad * Time.deltaTime; 
        }
        cont += (1 * Time.deltaTime);
        if (cont >= TiempoDisparo)
        {
            Instantiate(Proyectil, PosicionRef, transform.rotation);
            cont = 0;
        }
        if (cont2 >= TiempoDisparo2)
        {
            Instantiate(Proyectil , PosicionRef , transform.rotation);
            cont2 = 0;
        }
    }
}
