/*
 * Fires a projectile from a spawn point every three seconds once the boss has finished its first
 * stage and is not attacking. The timer is held, not reset, while the boss attacks, so it resumes
 * from where it stopped.
 */
using UnityEngine;

public class SpawnTrampasE2 : MonoBehaviour
{
    public GameObject Proyectil;
    public GameObject boss;
    private BossLogic scriptBoss;
    public Transform Spwan;

    public float disparo;
    public float cantProyecyil = 5;
    
    void Start()
    {
        scriptBoss = boss.GetComponent<BossLogic>();
        disparo = 0;
    }

    private void FixedUpdate()
    {
        if (scriptBoss.terminoE1 && !scriptBoss.ataque)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this accumulates
            // elapsed seconds.
            disparo += 1 * Time.deltaTime;
            if (disparo >= 3)
            {
                Instantiate(Proyectil, Spwan.position , Spwan.rotation);
                disparo = 0;
            }
        }
        
    }
}
