using UnityEngine;

/// <summary>
/// Holds a name string for a pot object and returns it on request.
/// </summary>
public class Vasijas : MonoBehaviour
{
    public string Nombre;


    public string GetNombre()
    {
        return Nombre;
    }
}
