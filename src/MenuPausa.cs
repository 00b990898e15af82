/*
 * Toggles a pause menu with Escape. Pausing shows the menu and sets timeScale to 0, and resuming
 * reverses both. Menu restores time before loading a scene, so the next scene does not start
 * frozen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MenuPausa : MonoBehaviour {


/// <summary>
/// Static, so it is shared by all instances and kept across scene loads.
/// </summary>
public static bool Pausa;


public GameObject MenuPausaUI;


    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(Pausa)
            {
                Volver();
            }
            else
            {
                Pausar();
            }
        }
    }

    public void Volver()
    {
        MenuPausaUI.SetActive(false);
        Time.timeScale = 1f;
        Pausa = false;
    }

     public void Menu(string nombre)
    {
        MenuPausaUI.SetActive(false);
        Time.timeScale = 1f;
        Pausa = false;
        
        SceneManager.LoadScene(nombre);
    }

    void Pausar()
    {
        MenuPausaUI.SetActive(true);
        Time.timeScale = 0f;
        Pausa = true;
    }
}
