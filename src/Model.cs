/*
 * Runs a round: spawns balls from a three-item queue of random values shown as previews, shortens
 * the spawn interval as points rise, and on the last lost life stops spawning, saves the score
 * under "Pontuacao" and loads scene 3. Casinhas calls perderVida and aumentarPontos when a ball
 * reaches a slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Model : MonoBehaviour
{
    public GameObject bolinhas;
    public float pontos;
    public Text textoPontuacao;
    public GameObject placeBolinhas;
    public float tempoDeCriar = 5f;
    public float vidas = 5f;
    public List<int> bolinhasFuturas = new List<int>();
    public GameObject[] coracoes = new GameObject[5];
    public Sprite[] spriteBolinha = new Sprite[6];
    public GameObject[] bolinhasObjetos = new GameObject[3];

    // Start is called before the first frame update
    void Start()
    {
        pontos = 0;
        textoPontuacao.text = ("" + pontos);
        vidas = 5;
        // Random.Range with ints excludes 6, so values run from 0 to 5, matching the six sprite
        // indexes.
        bolinhasFuturas.Add(Random.Range(0,6));
        bolinhasFuturas.Add(Random.Range(0,6));
        bolinhasFuturas.Add(Random.Range(0,6));
        ajustarBolinhasFuturas();
        Invoke("gerarBolinha", 1);
    }

    public void gerarBolinha()
    {
        GameObject b = Instantiate(bolinhas, gameObject.transform.position, gameObject.transform.rotation);
        b.GetComponent<Bolinha>().ajustar(bolinhasFuturas[0]);
        b.transform.parent = placeBolinhas.transform;
        bolinhasFuturas.RemoveAt(0);
        bolinhasFuturas.Add(Random.Range(0,6));
        // Reschedules itself with the current tempoDeCriar, so a speed change applies from the
        // next ball.
        Invoke("gerarBolinha", tempoDeCriar);
        ajustarBolinhasFuturas();
    }

    public void perderVida()
    {
        vidas--;
        if (vidas <= 0)
        {
            CancelInvoke("gerarBolinha");
            for (int i = 0; i < 3; i++)
            {
                bolinhasObjetos[i].GetComponent<SpriteRenderer>().enabled = false;
            }
            Destroy(placeBolinhas);
            PlayerPrefs.SetFloat("Pontuacao", pontos);
            Invoke("gameOver", 1);
        }
        // Hides each heart whose index is at least vidas; with 3 lives left, hearts 3 and 4 go.
        for (int i = 0; i < 5; i++)
        {
            if (vidas <= i)
            {
                coracoes[i].SetActive(false);
            }
        }
    }

    public void aumentarPontos()
    {
        pontos += 1;
        textoPontuacao.text = ("" + pontos);
        // From 5 s: 4 points gives 4, 5 gives 3.5, 8 gives 2.5, 10 gives 2, 15 gives 1.5, and the
        // floor below then holds it at 1.5.
        if (pontos == 4)
        {
            tempoDeCriar -= 1;
        }
        else if (pontos == 8)
        {
            tempoDeCriar -= 1;
        }
        else  if (pontos % 5 == 0 )
        {
            tempoDeCriar -= 0.5f;
        }
        if (tempoDeCriar <= 1.5f)
        {
            tempoDeCriar = 1.5f;
        }
    }

    public void ajustarBolinhasFuturas()
    {
        for (int i = 0; i < 3; i++)
        {
            bolinhasObjetos[i].GetComponent<SpriteRenderer>().sprite = spriteBolinha[bolinhasFuturas[i]];
        }
    }

    public void gameOver()
    {
        SceneManager.LoadScene(3);    
    }


}
