using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the host's scenes in a data folder of the test's own and types commands at the host.
/// </summary>
static class Jogo
{
    public static void Abrir(string cena)
    {
        Motor.PastaDeDados = Directory.CreateTempSubdirectory("hotel").FullName;
        Cenas.Registrar();
        Motor.AbrirCena("Menu");
        if (cena != "Menu")
            Fazer("button HudMenu.MudarCena " + cena, "frames 1");
    }

    public static void Fazer(params string[] linhas)
    {
        foreach (string linha in linhas)
            Anfitriao.Executar(linha);
    }

    /// <summary>
    /// What the game prints while the commands run.
    /// </summary>
    public static string Saida(params string[] linhas)
    {
        TextWriter antes = Console.Out;
        StringWriter saida = new StringWriter();
        Console.SetOut(saida);
        try
        {
            Fazer(linhas);
        }
        finally
        {
            Console.SetOut(antes);
        }
        return saida.ToString();
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most the given game seconds.
    /// </summary>
    public static bool Ate(Func<bool> condicao, float segundos)
    {
        for (int i = 0; i < segundos / Anfitriao.Passo && !condicao(); i++)
            Fazer("frames 1");
        return condicao();
    }

    public static GameObject Objeto(string nome) => Motor.Objetos().First(go => go.name == nome);

    public static bool Ativo(string nome) => Objeto(nome).activeInHierarchy;

    public static string Texto(string nome) => Objeto(nome).GetComponent<Text>().text;

    public static List<GameObject> Hospedes() => Motor.Objetos().Where(go => go.tag == "Player").ToList();

    public static List<GameObject> Moveis() => Motor.Objetos().Where(go => go.tag == "Selectable").ToList();

    public static bool Feita(string conquista)
    {
        List<Conquest> lista = null;
        new ConquistasTemp().LoadData(ref lista);
        return lista.Single(c => c.name == conquista).isDone;
    }

    /// <summary>
    /// The mouse over cell (x, z), with the camera where the scene opens it.
    /// </summary>
    public static string Mouse(int x, int z) => $"mouse {225 + 50 * x} {75 + 50 * z}";

    public static void Comprar(string movel, int x, int z)
    {
        int preco = Cenas.Precos.Single(p => p.nome == movel).valor;
        Fazer($"button GameManager.ValorMovel {preco}", $"button GameManager.ComprarMovel {movel}", Mouse(x, z), "click 0");
    }

    public static void Perto(Vector3 esperado, Vector3 real, float margem = 0.01f)
    {
        Assert.True(Vector3.Distance(esperado, real) < margem, $"esperado {esperado}, veio {real}");
    }
}
