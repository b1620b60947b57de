/*
 * Runs the game without a window. Main sets the data folder, registers the scenes and opens the
 * menu, then reads standard input line by line and hands each line to Executar. Executar turns a
 * command into input for Motor and advances time through Rodar, which steps Motor.Quadro in fixed
 * steps of Passo seconds and stops early once Motor.Encerrado is set. Clicar stands in for a UI
 * button by calling a component's method through reflection, and Mostrar prints what the active
 * objects display. A failing command is reported on standard error and the loop goes on.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part. It opens the menu, then turns each line typed on standard input
/// into frames, key presses, mouse moves and button clicks, until quit, the end of the input or
/// Application.Quit.
/// </summary>
public static class Anfitriao
{
    /// <summary>
    /// Seconds in one frame.
    /// </summary>
    public const float Passo = 0.02f;

    static void Main()
    {
        // HOTEL_DADOS, when set, replaces the default folder, Hotel under the user's application
        // data.
        Motor.PastaDeDados = Environment.GetEnvironmentVariable("HOTEL_DADOS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Hotel");
        Cenas.Registrar();
        Motor.AbrirCena("Menu");
        string linha;
        // Encerrado is checked before each read, so nothing more is read after quit. A null from
        // ReadLine means the input has ended.
        while (!Motor.Encerrado && (linha = Console.ReadLine()) != null)
            Executar(linha);
    }

    #region Commands
    public static void Executar(string linha)
    {
        // Words are split on spaces with empty ones dropped, so extra spaces are harmless and a
        // blank line does nothing.
        string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0)
            return;
        // A missing word, a bad number or an unknown key name throws. The catch below reports it,
        // and the next line is read as usual.
        try
        {
            switch (p[0])
            {
                case "frames":
                    Rodar(int.Parse(p[1]));
                    break;
                case "wait":
                    // Seconds become frames of 0.02 s each, rounded: wait 1 gives 50 frames and
                    // wait 0.5 gives 25.
                    Rodar((int)Math.Round(Numero(p[1]) / Passo));
                    break;
                case "key":
                    KeyCode tecla = Enum.Parse<KeyCode>(p[1]);
                    // The key stays down for the given number of frames, 1 by default. It is
                    // released with no frame after it, so the next command's first frame sees it
                    // up.
                    Motor.Tecla(tecla, true);
                    Rodar(p.Length > 2 ? int.Parse(p[2]) : 1);
                    Motor.Tecla(tecla, false);
                    break;
                case "mouse":
                    Motor.Mouse(Numero(p[1]), Numero(p[2]));
                    Rodar(1);
                    break;
                case "press":
                case "release":
                    Motor.Botao(int.Parse(p[1]), p[0] == "press");
                    Rodar(1);
                    break;
                case "click":
                    // A click is a press and a release, each with its own frame, so it takes two
                    // frames.
                    Executar("press " + p[1]);
                    Executar("release " + p[1]);
                    break;
                case "scroll":
                    Motor.Rolar(Numero(p[1]));
                    Rodar(1);
                    break;
                case "button":
                    Clicar(p[1], p.Length > 2 ? p[2] : null);
                    Rodar(1);
                    break;
                case "show":
                    Mostrar();
                    break;
                case "quit":
                    Motor.Encerrado = true;
                    break;
                default:
                    Console.Error.WriteLine("comando desconhecido: " + linha);
                    break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps an error thrown by the called method in an outer exception, so the
            // inner one's message is shown when there is one.
            Console.Error.WriteLine("comando falhou: " + linha + ": " + (e.InnerException ?? e).Message);
        }
    }

    static float Numero(string texto)
    {
        // Parses with the invariant culture, so 0.5 reads the same whatever the system's locale.
        return float.Parse(texto, CultureInfo.InvariantCulture);
    }

    static void Rodar(int quadros)
    {
        for (int i = 0; i < quadros && !Motor.Encerrado; i++)
            Motor.Quadro(Passo);
    }

    /// <summary>
    /// Calls Component.Method on the first active object that carries the component, as a UI
    /// button does; a GameObject argument is found by name, active or not.
    /// </summary>
    static void Clicar(string alvo, string argumento)
    {
        string[] partes = alvo.Split('.');
        Type tipo = typeof(GameManager).Assembly.GetType(partes[0]);
        // First throws when no active object carries the component, and Executar reports that.
        Component componente = Motor.Objetos().Where(go => go.activeInHierarchy)
            .Select(go => go.GetComponent(tipo)).First(c => c != null);
        int n = argumento == null ? 0 : 1;
        // Among the methods with that name, the first one taking no parameter, or one parameter
        // when an argument was given, is called. Methods with other parameter counts are never
        // matched.
        MethodInfo metodo = tipo.GetMethods().First(m => m.Name == partes[1] && m.GetParameters().Length == n);
        object[] valores = new object[n];
        if (n == 1)
        {
            Type t = metodo.GetParameters()[0].ParameterType;
            // A GameObject argument is looked up by name among all objects, inactive ones too.
            // Arguments of other types are converted from the text, so 3 for an int parameter
            // becomes the number 3.
            valores[0] = t == typeof(GameObject)
                ? Motor.Objetos().First(go => go.name == argumento)
                : Convert.ChangeType(argumento, t, CultureInfo.InvariantCulture);
        }
        metodo.Invoke(componente, valores);
    }

    /// <summary>
    /// What the screen shows: the active texts, sliders and images by their object's name, and
    /// where the guests and the furniture stand.
    /// </summary>
    static void Mostrar()
    {
        Console.WriteLine("Cena " + SceneManager.GetActiveScene().name);
        // One object can print several lines, one for each kind of thing it carries, in the order
        // Motor.Objetos gives.
        foreach (GameObject go in Motor.Objetos().Where(go => go.activeInHierarchy))
        {
            if (go.GetComponent<Text>() is Text texto)
                Console.WriteLine("Text " + go.name + ": " + texto.text);
            if (go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI tmp)
                Console.WriteLine("Text " + go.name + ": " + tmp.text);
            if (go.GetComponent<Slider>() is Slider slider)
                Console.WriteLine(FormattableString.Invariant($"Slider {go.name}: {slider.value:0.##} / {slider.maxValue:0.##}"));
            if (go.GetComponent<Image>() != null)
                Console.WriteLine("Image " + go.name);
            if (go.tag == "Player")
                Console.WriteLine("Hospede " + go.name + " em " + go.transform.position);
            if (go.tag == "Selectable")
                Console.WriteLine("Movel " + go.name + " em " + go.transform.position);
        }
    }
    #endregion
}
