using UnityEngine;

public class BloqueLogic : MonoBehaviour { 
Rigidbody2D rigidBloque2D;
public int tiempoVida;

    void Start()
    {
        rigidBloque2D = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Calling this every frame only schedules destruction for tiempoVida seconds ahead.
        Destroy(this.gameObject, tiempoVida);
    }
}
