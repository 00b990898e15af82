/*
 * Shrinks the boss health bar as hits arrive. Start takes the boss's current vida as the maximum,
 * and each Daño call subtracts, clamps to 0..max and rescales the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarraVidaBoss : MonoBehaviour {



 public Image VidaBarra;
 public GameObject bossRef;
 public BossLogic bossLogicRef;
   
   float vida; 
   float maxVida ;

  
    // Start is called before the first frame update

    void Start()
    {
       
        bossRef =  GameObject.FindGameObjectWithTag("Boss");
        bossLogicRef = bossRef.GetComponentInChildren<BossLogic>();
        maxVida = bossLogicRef.vida;
        vida = maxVida;
    }


    public void Daño(float cantidad)
    {
        vida = Mathf.Clamp(vida- cantidad,0, maxVida);
        // Only the width scales: 8 of 10 left gives an x scale of 0.8.
        VidaBarra.transform.localScale = new Vector2(vida/maxVida, 1);
    }
}
