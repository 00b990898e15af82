using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene as the example builds it, then steps the stand-in's frames with the keys held.
/// </summary>
public abstract class Escena
{
    protected Escena(string nombre)
    {
        MenuPausa.Pausa = false;
        Escenas.Iniciar(nombre);
    }

    protected static GameObject Obj(string nombre) => Engine.objects.First(o => o.name == nombre);

    protected static int Contar(string nombre) => Engine.objects.Count(o => o.name == nombre);

    protected static Player_Controler Jugador => Obj("Jugador").GetComponent<Player_Controler>();

    protected static Rigidbody2D Cuerpo(string nombre) => Obj(nombre).GetComponent<Rigidbody2D>();

    protected static void Frames(int n, float horizontal = 0, params KeyCode[] teclas)
    {
        for (int i = 0; i < n; i++)
        {
            Engine.Hold(horizontal, teclas);
            Engine.Frame();
        }
    }

    // Moves an object to a place, at rest.
    protected static void Poner(string nombre, float x, float y)
    {
        GameObject g = Obj(nombre);
        g.transform.position = new Vector3(x, y, 0);
        if (g.GetComponent<Rigidbody2D>() != null)
            g.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }
}
