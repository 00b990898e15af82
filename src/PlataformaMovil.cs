using UnityEngine;

/// <summary>
/// Platform that moves back and forth between its start and the target's starting position.
/// </summary>
public class PlataformaMovil : MonoBehaviour {

public Transform target;
public float speed;
Vector3 start,end;

    void Start()
    {
        if(target != null)
        {
            //Desvincular el objeto del padre
            target.parent = null;

            //Posiciones de referencia
            start = transform.position;
            end = target.position;

            //En start voy a tener la posicion inicial de la plataforma
            //En end voy a tener la posicion final de la plataforma
        }
    }

    void FixedUpdate()
    {   
           if(target != null)
        {

            float step = speed * Time.deltaTime;

            transform.position = Vector3.MoveTowards(transform.position,target.position,step);
            //Con esta line es la que el padre se mueve hasta la posicion que queremos
        }

        if(target != null && transform.position == target.position)
        {
            // The target point itself is moved between the two ends, which reverses the direction
            // of travel.
            target.position = (target.position == start) ? end : start;
        }
    }
}
