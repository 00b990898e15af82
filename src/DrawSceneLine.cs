/*
 * When the object is selected in the editor, draws a cyan line with small end spheres between the
 * two assigned transforms.
 */
using UnityEngine;

public class DrawSceneLine : MonoBehaviour {

 

 public Transform from;
 public Transform to;

 private void OnDrawGizmosSelected() 
    {
        if (from != null && to != null)
        {
            Gizmos.color = Color.cyan;
            Gizmos.DrawLine(from.position, to.position);
            Gizmos.DrawSphere(from.position, 0.15f);
            Gizmos.DrawSphere(to.position, 0.15f);
        }
    }
}
