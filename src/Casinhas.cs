using UnityEngine;

public class Casinhas : MonoBehaviour
{
    public float numero;
    public Model model;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// A ball scores only when its value equals numero exactly; any other value costs a life.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collisor)
    {
        if (collisor.tag == "Player")
        {
            if (collisor.gameObject.GetComponent<Bolinha>().valorBolinha != numero)
            {
                model.perderVida();
            } 
            else 
            {
                model.aumentarPontos();
            }
            // The ball is destroyed whether it matched or not, so each ball counts once.
            Destroy(collisor.gameObject);
        }
    }
}
