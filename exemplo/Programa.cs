// Start example: does the engine's part for src/. It creates what each scene holds, keeps the
// clock and turns typed commands into button presses, clicks and collisions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Programa
{
    /// <summary>
    /// Motor.criarCena must be set before the first LoadScene, because Motor.carregar calls it to
    /// build each scene. After each line, a known command prints the new state and an unknown one
    /// prints the command list. The loop ends when ReadLine returns null at the end of input.
    /// </summary>
    public static void Main()
    {
        Motor.criarCena = criarCena;
        SceneManager.LoadScene(0);
        Console.WriteLine(estado());
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            Console.WriteLine(executar(linha) ? estado() : "comandos: esperar S | botao M | clicar N | entrar N | sair N | casa N");
        }
    }

    static T novo<T>(string nome) where T : Component, new() => new GameObject(nome).AddComponent<T>();

    /// <summary>
    /// Takes the first component of type T from each registered object, in registration order, and
    /// skips objects without one. Command numbers index into this order.
    /// </summary>
    public static List<T> todos<T>() => Motor.objetos.Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();

    /// <summary>
    /// Motor.carregar calls this after it removes the objects that are not kept, then calls Start
    /// on every MonoBehaviour on the objects added here. Any index other than 0, 1 or 2 builds the
    /// final screen.
    /// </summary>
    public static void criarCena(int indice)
    {
        if (indice == 0)
        {
            novo<Splash>("Splash");
        }
        else if (indice == 1)
        {
            MenuInicial menu = novo<MenuInicial>("Menu");
            menu.somzinho = new GameObject("Som");
            menu.painelCreditos = new GameObject("Creditos");
            menu.painelCreditos.SetActive(false);
        }
        else if (indice == 2)
        {
            Model model = novo<Model>("Model");
            model.textoPontuacao = novo<Text>("Pontos");
            model.placeBolinhas = new GameObject("Bolinhas");
            // The six sprites are named "0" to "5", so the proximas part of estado shows ball
            // values as digits.
            model.spriteBolinha = Enumerable.Range(0, 6).Select(n => new Sprite { name = "" + n }).ToArray();
            model.coracoes = Enumerable.Range(0, 5).Select(i => new GameObject("Coracao")).ToArray();
            model.bolinhasObjetos = Enumerable.Range(0, 3).Select(i => novo<SpriteRenderer>("Proxima").gameObject).ToArray();
            // The prefab is an asset, not a scene object.
            model.bolinhas = new GameObject("Bolinha") { tag = "Player" };
            Motor.objetos.Remove(model.bolinhas);
            model.bolinhas.AddComponent<Bolinha>().dados = model.spriteBolinha;
            model.bolinhas.AddComponent<SpriteRenderer>();
            model.bolinhas.AddComponent<Collider2D>();
            // Houses are registered in numero order, so "casa N" picks the house whose numero is
            // N.
            for (int n = 0; n < 6; n++)
            {
                Casinhas casa = novo<Casinhas>("Casa");
                casa.numero = n;
                casa.model = model;
            }
            for (int i = 0; i < 3; i++)
            {
                GirarAjustes ajuste = novo<GirarAjustes>("Ajuste");
                ajuste.gameObject.AddComponent<AreaEffector2D>();
                ajuste.gameObject.AddComponent<SpriteRenderer>();
                // Index 0 of posicoes, 135, pairs with index 0 of direcao, "esquerda". The tests
                // expect a new adjuster to show that pair.
                ajuste.posicoes = new float[] { 135, 45 };
                ajuste.direcao = new[] { new Sprite { name = "esquerda" }, new Sprite { name = "direita" } };
            }
        }
        else
        {
            novo<TelaFinal>("TelaFinal").score = novo<Text>("Score");
        }
    }

    // Runs one typed command; false when it is unknown or has nothing to act on.
    public static bool executar(string linha)
    {
        // Repeated spaces give no empty words, so "esperar  1" still has two parts.
        string[] partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length != 2)
        {
            return false;
        }
        string comando = partes[0], argumento = partes[1];
        // Invariant culture makes "0.5" parse the same way in every locale.
        bool numero = float.TryParse(argumento, NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos);
        int.TryParse(argumento, out int n);
        // An index outside the list gives null instead of throwing, and the null makes the command
        // invalid.
        GirarAjustes ajuste = todos<GirarAjustes>().ElementAtOrDefault(n);
        Casinhas casa = todos<Casinhas>().ElementAtOrDefault(n);
        // The prefab is not registered, so this is the earliest spawned ball still in the scene.
        Collider2D bolinha = todos<Collider2D>().FirstOrDefault();
        // DeclaredOnly limits "botao" to methods declared by the screen class itself. Inherited
        // ones such as Invoke are not found.
        MonoBehaviour tela = todos<MonoBehaviour>().FirstOrDefault(s => (s is MenuInicial || s is TelaFinal)
            && s.GetType().GetMethod(argumento, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        switch (comando)
        {
            // A negative or non-numeric time falls through to the default case.
            case "esperar" when numero && segundos >= 0: Motor.avancar(segundos); break;
            case "botao" when tela != null: Motor.chamar(tela, argumento); break;
            // OnMouseDown is found by reflection, which includes non-public methods, while the
            // trigger handlers are called directly.
            case "clicar" when ajuste != null: Motor.chamar(ajuste, "OnMouseDown"); break;
            case "entrar" when ajuste != null && bolinha != null: ajuste.OnTriggerEnter2D(bolinha); break;
            case "sair" when ajuste != null && bolinha != null: ajuste.OnTriggerExit2D(bolinha); break;
            case "casa" when casa != null && bolinha != null: casa.OnTriggerEnter2D(bolinha); break;
            default: return false;
        }
        return true;
    }

    static string lista<T>(Func<T, object> valor) => string.Join(" ", todos<T>().Select(valor));

    // Prints the scene number and what a player would see in it.
    public static string estado()
    {
        // pontos lists every Text in the scene: Pontos in the game, Score on the final screen, and
        // nothing in the menu.
        string linha = "cena " + Motor.cena + " | pontos " + lista<Text>(t => t.text);
        if (Motor.cena == 2)
        {
            // A heart shows ♥ when its object is active, and a next-ball slot shows - when its
            // renderer is disabled.
            linha += " | coracoes " + string.Concat(achar("Coracao").Select(o => o.activeSelf ? "♥" : "-"))
                + " | proximas " + string.Join(" ", achar("Proxima").Select(o => o.GetComponent<SpriteRenderer>()).Select(r => r.enabled ? r.sprite.name : "-"))
                + " | bolinhas " + lista<Bolinha>(b => b.valorBolinha)
                + " | ajustes " + lista<GirarAjustes>(g => g.gameObject.GetComponent<SpriteRenderer>().sprite.name);
        }
        // The credits part appears only where a Creditos object exists, which is the menu.
        // Elsewhere Concat of no items adds nothing.
        return linha + " | volume " + AudioListener.volume + string.Concat(achar("Creditos").Select(o => " | creditos " + (o.activeSelf ? "sim" : "nao")));
    }

    static IEnumerable<GameObject> achar(string nome) => Motor.objetos.Where(o => o.name == nome);
}
