using UnityEngine;

/// <summary>
/// Empty behaviour with no fields or logic.
/// </summary>
public class Enemy : MonoBehaviour {
 

 
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
