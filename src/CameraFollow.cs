using UnityEngine;

public class CameraFollow : MonoBehaviour {

public GameObject Follow;
public Vector2 MinCamPos, MaxCamPos;

public float SmoothTime;

private Vector2  positionCamera, velocity;

    void Start()
    {
    }

  

    void FixedUpdate()
    {
        float X = Follow.transform.position.x;
        
        float Y = Follow.transform.position.y;
        
        // The first assignment brings the camera itself inside the bounds. SmoothDamp then starts
        // from that clamped position, and the result is clamped again.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, MinCamPos.x, MaxCamPos.x), 
                                         Mathf.Clamp(transform.position.y, MinCamPos.y, MaxCamPos.y), 
                                         transform.position.z);

        X = Mathf.SmoothDamp(transform.position.x, X, ref velocity.x, SmoothTime);
        
        Y = Mathf.SmoothDamp(transform.position.y, Y, ref velocity.y, SmoothTime);
        
        transform.position = new Vector3(Mathf.Clamp(X, MinCamPos.x, MaxCamPos.x), 
                                         Mathf.Clamp(Y, MinCamPos.y, MaxCamPos.y), 
                                         transform.position.z);
    }


}
