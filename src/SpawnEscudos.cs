/*
 * Spawns one shield block at a spawn point each time the boss is out of its attack state after its
 * intro. cantBloques acts as a latch: 1 means armed, 0 means a block was already spawned, and
 * seeing the boss attack again re-arms it.
 */
using UnityEngine;

public class SpawnEscudos : MonoBehaviour
{
    public GameObject Bloque;
    public GameObject boss;
    private BossLogic scriptBoss;
    public Transform Spwan;
    public int cantBloques = 1;

    private void Start()
    {
        scriptBoss = boss.GetComponent<BossLogic>();
    }

    private void FixedUpdate()
    {
       // Nothing happens until the boss reports its intro has finished.
       if (scriptBoss.terminoIntro)
       {
           if (!scriptBoss.ataque && cantBloques == 1)
           {
               Instantiate(Bloque, Spwan.position , Spwan.rotation );
               cantBloques = 0;
           }
           else if (scriptBoss.ataque)
           {
               // Re-arming only while attacking limits spawning to one block per non-attack phase.
               cantBloques = 1; 
           }
       }
    }
}
