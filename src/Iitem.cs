/*
 * Contract for items exposing a settable quantity and an animation call.
 */
using UnityEngine;

public interface Iitem
{
    int cantidadItem { get; set; }
    void AnimarItem();
}
