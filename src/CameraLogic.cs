/*
 * Places the camera at the target's x and y every physics step, keeping its own z.
 */
using UnityEngine;

public class CameraLogic : MonoBehaviour {

    public GameObject objetivo;

    void Start()
    {
        
    }

    void FixedUpdate()
    {

        
      float x = objetivo.transform.position.x;
      float y = objetivo.transform.position.y;
      
      transform.position = new Vector3(x, y, transform.position.z);

    }
}
