/*
 * Switches which way a clickable area pushes passing balls, toggling an AreaEffector2D force angle
 * and its sprite between two set positions, but refusing to switch while any object tagged Player
 * is inside its trigger.
 */
using UnityEngine;

public class GirarAjustes : MonoBehaviour
{
    public bool temBolinha;
    /// <summary>
    /// Counts Player objects currently inside, so temBolinha stays true until the last one leaves.
    /// </summary>
    int bolinhasDentro;
    public float[] posicoes = new float[2];
    public Sprite[] direcao = new Sprite[2];
    // Start is called before the first frame update
    void Start()
    {
        temBolinha = false;
        gameObject.GetComponent<AreaEffector2D>().forceAngle = posicoes[0];
        gameObject.GetComponent<SpriteRenderer>().sprite = direcao[0];
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown() 
    {
        if(!temBolinha) 
        {
            // Any angle other than posicoes[0] falls to the else branch and goes back to
            // posicoes[0].
            if (gameObject.GetComponent<AreaEffector2D>().forceAngle == posicoes[0])
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = direcao[1];
                gameObject.GetComponent<AreaEffector2D>().forceAngle = posicoes[1];
            }  
            else 
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = direcao[0];
                gameObject.GetComponent<AreaEffector2D>().forceAngle = posicoes[0];
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D collisor)
    {
        if (collisor.tag == "Player")
        {
            bolinhasDentro++;
            temBolinha = true;
        }
    }

    public void OnTriggerExit2D(Collider2D collisor)
    {
        if (collisor.tag == "Player")
        {
            temBolinha = --bolinhasDentro > 0;
        }
    }
}
