/*
 * Spins the object by velocidadAnim degrees every physics step.
 */
using UnityEngine;

public class Item : MonoBehaviour, Iitem {


   
  public int cantidadItem
  {
    get;
    set;

  }

  public  Vector3 velocidadAnim;
 
void FixedUpdate()
{
  AnimarItem();
}

 public void AnimarItem()
  {
    transform.Rotate(velocidadAnim);
  }
}
