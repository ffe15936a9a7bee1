/*
 * Runs the start menu: loads the game or toggles credits and sound, and keeps one sound object
 * alive across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuInicial : MonoBehaviour
{
    public GameObject somzinho;
    public GameObject painelCreditos;
    static GameObject somMantido;
    
    void Start()
    {
        // On a return to the menu, the scene's new copy is destroyed and the kept one reused, so
        // two copies don't play at once.
        if (somMantido != null)
        {
            Destroy(somzinho);
            somzinho = somMantido;
        }
        somMantido = somzinho;
        DontDestroyOnLoad(somzinho);
    }

    public void play()
    {
        SceneManager.LoadScene(2);
    }

    public void botaoSom()
    {
        if (AudioListener.volume == 1)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
    }
    
    public void botaoCreditos()
    {
        painelCreditos.SetActive(!painelCreditos.activeSelf);
    }
}
