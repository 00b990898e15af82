/*
 * Button handlers: one loads a scene by name, the other quits the application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class CrotrolDeEcena : MonoBehaviour 
{
    public void CambioDeEcena(string nombre)
    {
        SceneManager.LoadScene(nombre);
    }

    public void Salida()
    {
        Application.Quit();
    }
}
