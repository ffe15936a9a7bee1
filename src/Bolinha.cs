using UnityEngine;

public class Bolinha : MonoBehaviour
{
    /// <summary>
    /// Index into dados, so it must lie in 0..5 to select one of the six sprites.
    /// </summary>
    public int valorBolinha;
    public Sprite[] dados = new Sprite[6];

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Sets the value and shows its sprite; a value outside dados throws.
    /// </summary>
    public void ajustar(int valor){
        valorBolinha = valor;
        gameObject.GetComponent<SpriteRenderer>().sprite = dados[valorBolinha];
    }
}
