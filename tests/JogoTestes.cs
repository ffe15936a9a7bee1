/*
 * Drives the game through the same text commands and state line as the console host, then asserts
 * on scene numbers, state text and component fields. Each test builds its starting scene through
 * iniciar. Motor, PlayerPrefs and AudioListener are static, so objects marked to be kept, the
 * clock and saved values carry over from earlier tests unless a test resets them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Programa;

public class JogoTestes
{
    /// <summary>
    /// First throws when no component of type T is registered, so a missing object fails the test
    /// at once.
    /// </summary>
    static T achar<T>() => todos<T>().First();

    static void iniciar(int cena)
    {
        Motor.criarCena = criarCena;
        SceneManager.LoadScene(cena);
    }

    /// <summary>
    /// Passing the command as the assertion message names the rejected command when a test fails.
    /// </summary>
    static void fazer(params string[] comandos)
    {
        foreach (string comando in comandos)
        {
            Assert.True(executar(comando), comando);
        }
    }

    static Model jogo()
    {
        iniciar(2);
        return achar<Model>();
    }

    /// <summary>
    /// For a value from 0 to 5 this names a different house, for example value 5 gives "casa 0".
    /// </summary>
    static string casaErrada(Bolinha bolinha) => "casa " + (bolinha.valorBolinha + 1) % 6;

    [Fact]
    public void SplashAbreMenuDepoisDeMeioSegundo()
    {
        iniciar(0);
        fazer("esperar 0.25");
        Assert.Equal(0, Motor.cena);
        // The total reaches exactly 0.5 s here, and avancar runs entries whose time is <= the end
        // time, so the switch happens on this boundary.
        fazer("esperar 0.25");
        Assert.Equal(1, Motor.cena);
    }

    [Fact]
    public void PlayAbreJogoEMantemSom()
    {
        iniciar(1);
        GameObject som = achar<MenuInicial>().somzinho;
        fazer("botao play");
        Assert.Equal(2, Motor.cena);
        Assert.Contains(som, Motor.objetos);
        iniciar(3);
        fazer("botao irMenu");
        // Returning to the menu must not create a second Som next to the kept one.
        Assert.Single(Motor.objetos, o => o.name == "Som");
    }

    [Fact]
    public void BotaoSomAlternaNoMenuENaTelaFinal()
    {
        foreach (int cena in new[] { 1, 3 })
        {
            iniciar(cena);
            fazer("botao botaoSom");
            Assert.Equal(0, AudioListener.volume);
            fazer("botao botaoSom");
            Assert.Equal(1, AudioListener.volume);
        }
    }

    [Fact]
    public void BotaoCreditosMostraEEscondePainel()
    {
        iniciar(1);
        fazer("botao botaoCreditos");
        Assert.EndsWith("creditos sim", estado());
        fazer("botao botaoCreditos");
        Assert.EndsWith("creditos nao", estado());
    }

    [Fact]
    public void JogoComecaECriaBolinhasNoTempo()
    {
        List<int> futuras = jogo().bolinhasFuturas.ToList();
        Assert.Contains("pontos 0 | coracoes ♥♥♥♥♥ | proximas " + string.Join(" ", futuras), estado());
        // The first ball appears between 0.5 s and 1 s and the second at 6 s, so the spawns are
        // five seconds apart.
        fazer("esperar 0.5");
        Assert.Empty(todos<Bolinha>());
        fazer("esperar 0.5");
        Assert.Equal(futuras[0], todos<Bolinha>().Single().valorBolinha);
        fazer("esperar 4.5");
        Assert.Single(todos<Bolinha>());
        fazer("esperar 0.5");
        Assert.Equal(futuras.Take(2), todos<Bolinha>().Select(b => b.valorBolinha));
    }

    [Fact]
    public void BolinhaNaPropriaCasaPontuaENaOutraTiraVida()
    {
        jogo();
        // By 6 s two balls exist. The first goes to its own house for a point, and the second to a
        // wrong one, which costs one heart.
        fazer("esperar 6");
        List<Bolinha> bolinhas = todos<Bolinha>();
        fazer("casa " + bolinhas[0].valorBolinha, casaErrada(bolinhas[1]));
        Assert.Contains("pontos 1 | coracoes ♥♥♥♥-", estado());
        Assert.Empty(todos<Bolinha>());
    }

    [Fact]
    public void TempoDeCriarDiminuiComPontosAteUmEMeio()
    {
        Model model = jogo();
        List<float> tempos = new();
        for (int i = 0; i < 20; i++)
        {
            model.aumentarPontos();
            tempos.Add(model.tempoDeCriar);
        }
        // tempos[i] holds the value after i + 1 points. For example, tempos[2] is the time after 3
        // points, 5.
        Assert.Equal(new[] { 5, 4, 3.5f, 3.5f, 2.5f, 2, 2, 1.5f, 1.5f }, new[] { 2, 3, 4, 6, 7, 9, 13, 14, 19 }.Select(i => tempos[i]));
    }

    [Fact]
    public void CliqueGiraAjusteMenosComBolinhaDentro()
    {
        jogo();
        GameObject ajuste = achar<GirarAjustes>().gameObject;
        string direcao() => ajuste.GetComponent<AreaEffector2D>().forceAngle + " " + ajuste.GetComponent<SpriteRenderer>().sprite.name;
        Assert.Equal("135 esquerda", direcao());
        fazer("clicar 0");
        Assert.Equal("45 direita", direcao());
        // Waiting 1 s spawns a ball, so "entrar" has a collider to pass. While the ball is inside,
        // the click leaves the direction unchanged.
        fazer("esperar 1", "entrar 0", "clicar 0");
        Assert.Equal("45 direita", direcao());
        fazer("sair 0", "clicar 0");
        Assert.Equal("135 esquerda", direcao());
    }

    [Fact]
    public void CincoErrosAcabamOJogo()
    {
        jogo();
        // At the five-second pace, 35.5 s is enough for one hit and five misses.
        fazer("esperar 35.5");
        List<Bolinha> bolinhas = todos<Bolinha>();
        fazer("casa " + bolinhas[0].valorBolinha);
        for (int i = 1; i <= 5; i++)
        {
            fazer(casaErrada(bolinhas[i]));
        }
        // Half a second after the fifth miss the board is empty and the score is saved. Another
        // half second moves the game to scene 3.
        fazer("esperar 0.5");
        Assert.Contains("cena 2 | pontos 1 | coracoes ----- | proximas - - - | bolinhas  |", estado());
        Assert.Equal(1, PlayerPrefs.GetFloat("Pontuacao", 0));
        fazer("esperar 0.5");
        Assert.StartsWith("cena 3 | pontos 1 |", estado());
    }

    [Fact]
    public void TelaFinalSemPontuacaoMostraZeroEVoltaAoJogoOuMenu()
    {
        // Clears any score saved by an earlier test, so the final screen falls back to 0.
        PlayerPrefs.valores.Clear();
        iniciar(3);
        Assert.Equal("0", achar<TelaFinal>().score.text);
        fazer("botao replay");
        Assert.Equal(2, Motor.cena);
        iniciar(3);
        fazer("botao irMenu");
        Assert.Equal(1, Motor.cena);
    }
}
