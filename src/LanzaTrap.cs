using UnityEngine;

/// <summary>
/// Trap that slides toward PosMaxima when the player touches it and back toward its start
/// otherwise.
/// </summary>
public class LanzaTrap : MonoBehaviour {

    // VARIABLE

    bool Impacto;
    float Rotacion;
    public float VelMovimiento;
    

    //objetos de referencia
    public Transform PosMaxima;
    Vector3 Inicio, Final;

    void Start()
    {
        // Only Z rotations of exactly 0 or 90 move the trap; any other angle leaves it still.
        Rotacion = transform.eulerAngles.z;
        Impacto = false;

        if(PosMaxima != null)
        {
            //Desvincular PosMaxima del objeto padre es decir el tranform que inplica que colocaremos el sprite como hijo de otro objeto

            PosMaxima.parent = null;

            //Posiciones de referencia
            Inicio = transform.position;
            Final = PosMaxima.position;
        }
    }

    void OnCollisionEnter2D(Collision2D colRef)
     {
         if(colRef.gameObject.tag == ("Player"))
         {
             Impacto = true;
         }
     }

    void FixedUpdate()
    {
        //si inpacta con el ojbeto jugador la trampa se mueve a la pocion maxima qque decosemos
       if(Impacto && transform.position != Final)
       {

        if(Rotacion == 0)
        {
            transform.position = Vector3.MoveTowards(transform.position, Final, VelMovimiento * Time.deltaTime);
        }

        if(Rotacion == 90)
        {
            transform.position = Vector3.MoveTowards(transform.position, Final, VelMovimiento * Time.deltaTime);
        }

       }
       //sino regrsara al inicio
       else
       {
           if(transform.position != Inicio)
           {

            if(Rotacion == 0)
            {
                transform.position = Vector3.MoveTowards(transform.position, Inicio, VelMovimiento * Time.deltaTime);
            }

            if(Rotacion == 90)
            {
                transform.position = Vector3.MoveTowards(transform.position, Inicio, VelMovimiento * Time.deltaTime);
            }
            
            // Impacto is cleared on the way back, so the trap rises again only after a new touch.
            Impacto = false;
           }
       }
    }

    
}
