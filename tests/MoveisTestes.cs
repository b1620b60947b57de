/*
 * Buys, previews, moves and sells furniture in the Hotel scene. Jogo.Comprar sends the piece's
 * price and name to GameManager, moves the mouse to a grid cell and clicks. Mouse(x, z) maps a
 * cell to the screen point 225 + 50x, 75 + 50z, so cell (0, 10) becomes mouse 225 575. Money, the
 * room list, task progress and Selectable objects are checked after each step.
 */
using UnityEngine;
using Xunit;

public class MoveisTestes
{
    [Fact]
    public void Loja_CamaCompradaFicaOndeEstaOMouseECobraOPreco()
    {
        Jogo.Abrir("Hotel");
        Jogo.Comprar("CamaSolteiro", 0, 10);
        Assert.Equal("1900", Jogo.Texto("Dinheiro_Text"));
        Assert.Equal(new[] { "CamaSolteiro" }, Quartos.current.objectsInRoom1);
        Assert.Equal("1", Jogo.Texto("ProgressoTarefa_Text"));
        Assert.Equal(1, GameManager.instance.contCamasS);
        // The bed lands centred on its cell, half a unit in on x and z, and the grid hides once
        // the bed is placed.
        Jogo.Perto(new Vector3(0.5f, 0, 10.5f), Assert.Single(Jogo.Moveis()).transform.position);
        Assert.False(Jogo.Ativo("Grid"));

        // Cells already taken refuse the piece, and it costs nothing.
        Jogo.Comprar("CamaSolteiro", 0, 10);
        Assert.Equal(1900, GameManager.instance.dinheiro);
        Assert.Single(Jogo.Moveis());
        Assert.Single(Quartos.current.objectsInRoom1);
    }

    [Fact]
    public void Loja_PreviaGiraCancelaENaoSaiSemDinheiro()
    {
        Jogo.Abrir("Hotel");
        // Mouse(2, 3) is mouse 325 225; the right click turns the preview 90° and nothing is
        // placed.
        Jogo.Fazer("button GameManager.ValorMovel 50", "button GameManager.ComprarMovel MesaPequena", Jogo.Mouse(2, 3), "click 1");
        PleaceableObject previa = BuildingSystem.current.objectToPlace;
        Assert.True(Jogo.Ativo("Grid"));
        Jogo.Perto(new Vector3(2.5f, 0, 3.5f), previa.transform.position);
        Assert.Equal(90f, previa.transform.eulerAngles.y, 1);

        Jogo.Fazer("key Escape");
        // Escape destroys the preview, which a destroyed Unity object makes compare as false, and
        // no money is taken.
        Assert.False(previa);
        Assert.Equal(2000, GameManager.instance.dinheiro);

        // The check uses the chosen piece's price, not the one picked before.
        GameManager.instance.dinheiro = 120;
        Jogo.Fazer("button GameManager.ValorMovel 150", "button GameManager.ComprarMovel CamaCasal", Jogo.Mouse(2, 3), "click 0");
        Assert.Empty(Jogo.Moveis());
        Assert.Equal(120, GameManager.instance.dinheiro);
    }

    [Fact]
    public void Editor_LevantaEColocaEmCelulasLivresEDevolveEmOcupadas()
    {
        Jogo.Abrir("Hotel");
        Jogo.Comprar("CamaSolteiro", 0, 10);
        Jogo.Comprar("CamaSolteiro", 2, 10);

        // The second bed is picked up at (2, 10), turned and dropped at (4, 12); money stays at
        // 1800, so moving a piece costs nothing.
        Jogo.Fazer(Jogo.Mouse(2, 10), "click 0", "click 1", Jogo.Mouse(4, 12), "click 0");
        Assert.Equal(90f, Jogo.Moveis()[1].transform.eulerAngles.y, 1);
        Assert.Equal(new[] { "CamaSolteiro", "CamaSolteiro" }, Quartos.current.objectsInRoom1);
        Jogo.Perto(new Vector3(4.5f, 0, 12.5f), Jogo.Moveis()[1].transform.position);
        Assert.Equal(1800, GameManager.instance.dinheiro);

        // Dropping the bed at (1, 10), on the first bed's cells, removes it and refunds its 100.
        Jogo.Fazer(Jogo.Mouse(4, 12), "click 0", Jogo.Mouse(1, 10), "click 0");
        Assert.Equal(1900, GameManager.instance.dinheiro);
        Assert.Single(Jogo.Moveis());
        Assert.Single(Quartos.current.objectsInRoom1);
    }

    [Fact]
    public void Editor_XVendeSoAPecaLevantada()
    {
        Jogo.Abrir("Hotel");
        Jogo.Comprar("CamaSolteiro", 0, 10);
        Jogo.Comprar("CamaSolteiro", 2, 10);

        // Only the held bed is sold: the mouse is over the first bed at (1, 10) when X is pressed,
        // yet that bed stays.
        Jogo.Fazer(Jogo.Mouse(2, 10), "click 0", Jogo.Mouse(1, 10), "key X");
        Assert.Equal(1900, GameManager.instance.dinheiro);
        Assert.Single(Jogo.Moveis());
        Assert.Equal(new[] { "CamaSolteiro" }, Quartos.current.objectsInRoom1);

        // The first bed's cells stay taken.
        Jogo.Comprar("CamaSolteiro", 1, 10);
        Assert.Equal(1900, GameManager.instance.dinheiro);
    }

    [Fact]
    public void Quartos_HMostraOQueCadaAreaTem()
    {
        Jogo.Abrir("Hotel");
        Jogo.Comprar("CamaSolteiro", 0, 10);
        Jogo.Comprar("Sofa", 2, 3);
        // Saida captures what H prints for each area and the pieces in it.
        string saida = Jogo.Saida("key H");
        Assert.Contains("Quarto 1: CamaSolteiro", saida);
        Assert.Contains("Hall: Sofa", saida);
    }
}
