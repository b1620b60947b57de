/*
 * Checks the menu from a new data folder: the achievement file it writes, the trip to Hotel and
 * back, which achievement images show, and leaving.
 */
using System.IO;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTestes
{
    [Fact]
    public void Menu_CriaAsConquistasEMostraSoAsFeitas()
    {
        Jogo.Abrir("Menu");
        string arquivo = Path.Combine(Motor.PastaDeDados, "TempConquistasBraberia.json");
        // Splitting on the false marker gives one more piece than there are matches, so 4 means
        // four undone achievements.
        Assert.Equal(4, File.ReadAllText(arquivo).Split("\"isDone\": false").Length - 1);

        Jogo.Fazer("button HudMenu.IniciarJogoConquista", "button MudarCena.OnBtnMudarCena");
        Assert.Equal("Hotel", SceneManager.GetActiveScene().name);
        Jogo.Fazer("button GameManager.MudarCena Menu");
        Jogo.Fazer("button HudMenu.Ativar Conquistas_Panel", "button HudMenu.CarregarConquistas");
        Assert.True(Jogo.Ativo("BigMistake_Image"));
        Assert.False(Jogo.Ativo("OneTask_Image") || Jogo.Ativo("Rich_Image") || Jogo.Ativo("Zerou_Image"));

        Jogo.Fazer("button HudMenu.Desativar Conquistas_Panel");
        Assert.False(Jogo.Ativo("Conquistas_Panel"));
        Jogo.Fazer("button HudMenu.Sair");
        Assert.True(Motor.Encerrado);
    }
}
