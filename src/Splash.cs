using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Holds the splash for half a second before the menu.
        Invoke("mudarTela", 0.5f);
    }

    public void mudarTela()
    {
        SceneManager.LoadScene(1);
    }
}
