using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HUD that rewrites the lives and ammo text every frame.
/// </summary>
public class MostrarVida : MonoBehaviour {
    public Text VidaNumero;
    public Text muniNumero;
    GameObject playerRef;
    Player_Controler logicPlayer;

    void Start()
    {
       playerRef = GameObject.FindGameObjectWithTag("Player");
       logicPlayer = playerRef.GetComponent<Player_Controler>();
    }

    // Update is called once per frame
    void Update()
    {
        //El texto de la vida se actulizara constantemente
        VidaNumero.text = "x" + logicPlayer.Vidas;
        muniNumero.text = "x" + logicPlayer.Municion;

    }
}
