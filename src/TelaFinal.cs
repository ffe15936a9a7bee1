/*
 * Shows the final score saved by Model under "Pontuacao", defaulting to 0, and offers replay
 * (scene 2), a sound toggle and a return to the menu (scene 1).
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TelaFinal : MonoBehaviour
{
    public Text score;
    public float pontuacao;
    // Start is called before the first frame update
    void Start()
    {
        pontuacao = PlayerPrefs.GetFloat("Pontuacao", 0);
        score.text = ("" + pontuacao);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void replay()
    {
        SceneManager.LoadScene(2);
    }

    public void botaoSom()
    {
        // Any volume other than exactly 1 is set back to 1.
        if (AudioListener.volume == 1)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
    }

    public void irMenu()
    {
        SceneManager.LoadScene(1);
    }
}
