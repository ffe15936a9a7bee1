// Stand-in for the Unity engine: only the members that src/ calls, and Motor, what a host needs
// to drive them (objects, clock, scenes). No rendering, physics or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3 { }
    public struct Quaternion { }
    public class Sprite { public string name; }
    public class Transform { public Vector3 position; public Quaternion rotation; public Transform parent; }
    public class SpriteRenderer : Component { public Sprite sprite; public bool enabled = true; }
    public class AreaEffector2D : Component { public float forceAngle; }
    public class Collider2D : Component { }
    public static class AudioListener { public static float volume = 1; }

    public class GameObject
    {
        public string name, tag;
        public bool activeSelf = true, manter;
        public Transform transform = new();
        public List<Component> componentes = new();

        public GameObject(string nome)
        {
            name = nome;
            Motor.objetos.Add(this);
        }

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();

        public void SetActive(bool valor) => activeSelf = valor;

        public T AddComponent<T>() where T : Component, new()
        {
            componentes.Add(new T { gameObject = this });
            return (T)componentes.Last();
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public string tag => gameObject.tag;

        public Component copiar(GameObject dono)
        {
            Component copia = (Component)MemberwiseClone();
            copia.gameObject = dono;
            return copia;
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string metodo, float segundos) => Motor.agenda.Add((Motor.agora + segundos, this, metodo));

        public void CancelInvoke(string metodo) => Motor.agenda.RemoveAll(a => a.script == this && a.metodo == metodo);

        public static void DontDestroyOnLoad(GameObject objeto) => objeto.manter = true;

        /// <summary>
        /// Here Destroy removes the object, its pending Invoke calls and its children at once,
        /// unlike Unity, which destroys at the end of the current frame.
        /// </summary>
        public static void Destroy(GameObject objeto)
        {
            Motor.objetos.Remove(objeto);
            Motor.agenda.RemoveAll(a => a.script.gameObject == objeto);
            Motor.objetos.Where(o => o.transform.parent == objeto.transform).ToList().ForEach(Destroy);
        }

        /// <summary>
        /// Here the copy keeps the model's name and ignores position and rotation, unlike Unity,
        /// which appends "(Clone)" to the name and places the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject modelo, Vector3 posicao, Quaternion rotacao)
        {
            GameObject copia = new GameObject(modelo.name) { tag = modelo.tag };
            copia.componentes.AddRange(modelo.componentes.Select(c => c.copiar(copia)));
            return copia;
        }
    }

    public static class Random
    {
        static System.Random gerador = new();

        public static int Range(int min, int max) => gerador.Next(min, max);
    }

    public static class PlayerPrefs
    {
        public static Dictionary<string, float> valores = new();

        public static void SetFloat(string chave, float valor) => valores[chave] = valor;

        /// <summary>
        /// Values here live only in memory, unlike Unity, which saves PlayerPrefs between runs.
        /// </summary>
        public static float GetFloat(string chave, float padrao) => valores.GetValueOrDefault(chave, padrao);
    }

    public static class Motor
    {
        public static List<GameObject> objetos = new();
        public static List<(float hora, MonoBehaviour script, string metodo)> agenda = new();
        public static float agora;
        public static int cena;
        public static Action<int> criarCena;

        public static void chamar(MonoBehaviour script, string metodo) =>
            script.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(script, null);

        public static void avancar(float segundos)
        {
            float fim = agora + segundos;
            while (agenda.Any(a => a.hora <= fim))
            {
                var proxima = agenda.OrderBy(a => a.hora).First();
                agenda.Remove(proxima);
                agora = proxima.hora;
                chamar(proxima.script, proxima.metodo);
            }
            agora = fim;
        }

        public static void carregar(int indice)
        {
            objetos.Where(o => !o.manter).ToList().ForEach(MonoBehaviour.Destroy);
            cena = indice;
            int antes = objetos.Count;
            criarCena(indice);
            objetos.Skip(antes).SelectMany(o => o.componentes).OfType<MonoBehaviour>().ToList().ForEach(s => chamar(s, "Start"));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Here the scene is replaced at once, unlike Unity, where LoadScene completes in the next
        /// frame.
        /// </summary>
        public static void LoadScene(int indice) => Motor.carregar(indice);
    }
}
