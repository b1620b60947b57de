/*
 * Drives the Hotel scene through Jogo, which opens it from the menu in a new temporary data folder
 * and feeds the host command strings such as wait, frames, button, key and mouse. The tests then
 * check texts, active objects, transforms, time scale and stored achievements. Each test calls
 * Abrir first, so each starts from its own data folder, and the tests run one at a time because
 * the engine state is static.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HotelTestes
{
    [Fact]
    public void Calendario_DiasPassamEVelocidadesMudam()
    {
        // Abrir starts at the menu and switches to Hotel with one extra frame, so the waits below
        // count from that point.
        Jogo.Abrir("Hotel");
        Jogo.Fazer("wait 10.1");
        // Just over ten seconds after opening, the day text is expected to read 3; the extra 0.1 s
        // keeps the check past the tenth second.
        Assert.Equal("3", Jogo.Texto("Dia_Text"));

        Jogo.Fazer("button GameManager.Pause", "wait 5");
        // While paused, five more seconds must leave the day text unchanged.
        Assert.Equal("3", Jogo.Texto("Dia_Text"));
        UnityEngine.UI.Slider slider = Jogo.Objeto("Tempo_Slider").GetComponent<UnityEngine.UI.Slider>();
        float antes = slider.value;
        Jogo.Fazer("button GameManager.Play2x", "wait 1");
        // Over one second at 2x the slider is expected to advance 3 × 1.02 ≈ 3.06, and at 3x 6 ×
        // 1.02 ≈ 6.12, twice as much; precision 2 compares to two decimals.
        Assert.Equal(3 * 1.02f, slider.value - antes, 2);
        antes = slider.value;
        Jogo.Fazer("button GameManager.Play3x", "wait 1");
        Assert.Equal(6 * 1.02f, slider.value - antes, 2);

        Jogo.Fazer("button GameManager.Opcoes");
        Assert.True(Jogo.Ativo("Opcoes_Panel"));
        // Opening options freezes time at timeScale 0, and Continue is expected to restore it to
        // 1.
        Assert.Equal(0f, Time.timeScale);
        Jogo.Fazer("button GameManager.Continue");
        Assert.False(Jogo.Ativo("Opcoes_Panel"));
        Assert.Equal(1f, Time.timeScale);

        Jogo.Fazer("button GameManager.Som");
        Assert.True(AudioListener.pause);
        Jogo.Fazer("button GameManager.Sair");
        Assert.True(Motor.Encerrado);
    }

    [Fact]
    public void Calendario_UmAnoMostraDias1a30EMeses1a12()
    {
        Jogo.Abrir("Hotel");
        // Shortening maxTempoDoDia to 0.1 lets 2200 single frames pass through a whole year of day
        // and month texts.
        GameManager.instance.maxTempoDoDia = 0.1f;
        HashSet<string> dias = new HashSet<string>(), meses = new HashSet<string>();
        for (int i = 0; i < 2200; i++)
        {
            Jogo.Fazer("frames 1");
            dias.Add(Jogo.Texto("Dia_Text"));
            meses.Add(Jogo.Texto("Mes_Text"));
        }
        // The HashSets drop repeats, so exactly 30 and 12 entries mean each day and month appeared
        // at least once, and the range checks rule out a 0 or 31 taking a slot.
        Assert.Equal(30, dias.Count);
        Assert.All(dias, d => Assert.InRange(int.Parse(d), 1, 30));
        Assert.Equal(12, meses.Count);
        Assert.All(meses, m => Assert.InRange(int.Parse(m), 1, 12));
        Assert.Equal("2023", Jogo.Texto("Ano_Text"));
    }

    [Fact]
    public void Reiniciar_DaUmaCenaNovaETerminouGravaZerou()
    {
        Jogo.Abrir("Hotel");
        // Restart is pressed once day 3 has been reached, and one frame lets the reloaded scene
        // start; the test then expects day 2 and the starting 2000 money.
        Jogo.Fazer("wait 10.1", "button GameManager.Restart", "frames 1");
        Assert.Equal("2", Jogo.Texto("Dia_Text"));
        Assert.Equal("2000", Jogo.Texto("Dinheiro_Text"));

        Jogo.Fazer("button GameManager.TerminouJogo");
        // Feita reloads the list through ConquistasTemp.LoadData and uses Single, so a missing or
        // repeated name fails the test.
        Assert.True(Jogo.Feita("Zerou"));
        // TerminouJogo records Zerou but leaves Hotel as the active scene.
        Assert.Equal("Hotel", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Paineis_AbremEFechamComSeusBotoes()
    {
        Jogo.Abrir("Hotel");
        foreach ((string botao, string painel) in new[] { ("QuartosScream", "Quartos_Panel"), ("LojaScream", "Loja_Panel"), ("TarefaScream", "Tarefas_Panel") })
        {
            // Each panel is compared with its own starting state, so the check holds whether it
            // opens shown or hidden: one press must flip it and a second press must flip it back.
            bool antes = Jogo.Ativo(painel);
            Jogo.Fazer("button GameManager." + botao);
            Assert.NotEqual(antes, Jogo.Ativo(painel));
            Jogo.Fazer("button GameManager." + botao);
            Assert.Equal(antes, Jogo.Ativo(painel));
        }
        Jogo.Fazer("button GameManager.GridEditor");
        // GridEditor toggles the grid and the editor label together.
        Assert.True(Jogo.Ativo("Grid") && Jogo.Ativo("EditorAtivado_Text"));
        Jogo.Fazer("button GameManager.GridEditor");
        Assert.False(Jogo.Ativo("Grid") || Jogo.Ativo("EditorAtivado_Text"));
        // Derrota and Vitoria are pressed in a row, and both panels are expected to be active at
        // once.
        Jogo.Fazer("button GameManager.Derrota", "button GameManager.Vitoria");
        Assert.True(Jogo.Ativo("Derrota_Panel") && Jogo.Ativo("Vitoria_Panel"));
    }

    [Fact]
    public void Camera_AtalhosLevamOPivoEFicam()
    {
        Jogo.Abrir("Hotel");
        Transform pivo = Jogo.Objeto("CameraPivo").transform;
        Jogo.Fazer("button GameManager.MoveCamera 2", "wait 1");
        // MoveCamera 2 is given one second and is expected to bring the pivot within 0.01 of
        // Quarto102 and set the orthographic size to 5.
        Jogo.Perto(Jogo.Objeto("Quarto102").transform.position, pivo.position);
        Assert.Equal(5f, Camera.main.orthographicSize);

        Jogo.Fazer("button GameManager.HallMoveCamera", "wait 1");
        Jogo.Perto(Jogo.Objeto("Hall").transform.position, pivo.position);
        Assert.Equal(10.05f, Camera.main.orthographicSize);

        // The mouse position and five Space presses are expected to leave the pivot at 90° yaw,
        // checked to one decimal.
        Jogo.Fazer("mouse 900 0", "key Space 5", "wait 1");
        Assert.Equal(90f, pivo.eulerAngles.y, 1);
    }

    [Fact]
    public void Rig_TeclasArrastoERodaMovemACamera()
    {
        Jogo.Abrir("Hotel");
        Transform pivo = Jogo.Objeto("CameraPivo").transform;
        Transform camera = Camera.main.transform;
        Vector3 inicio = pivo.position;
        Jogo.Fazer("key W 20", "wait 2");
        // W with count 20 moves the pivot one unit along +z; the 50-pixel drag to the right then
        // moves it one unit along −x, so the target is start + (−1, 0, 1).
        Jogo.Perto(inicio + new Vector3(0, 0, 1), pivo.position);

        Jogo.Fazer("mouse 800 450", "press 1", "mouse 850 450", "release 1", "wait 2");
        Jogo.Perto(inicio + new Vector3(-1, 0, 1), pivo.position);

        Jogo.Fazer("key Q 30", "wait 2");
        Assert.Equal(30f, pivo.eulerAngles.y, 1);

        float altura = camera.localPosition.y;
        Jogo.Fazer("scroll 1", "key R 2", "wait 2");
        // One scroll step plus R twice lower the camera's local height by 1.5 in total.
        Assert.Equal(altura - 1.5f, camera.localPosition.y, 2);

        CameraController rig = pivo.GetComponent<CameraController>();
        // Setting seguirTransform brings the pivot onto the target within one frame. Space clears
        // it, and two seconds later the pivot is still at Quarto103, so clearing the target does
        // not send the pivot back.
        rig.seguirTransform = Jogo.Objeto("Quarto103").transform;
        Jogo.Fazer("frames 1");
        Jogo.Perto(rig.seguirTransform.position, pivo.position);
        Jogo.Fazer("key Space");
        Assert.Null(rig.seguirTransform);
        Jogo.Fazer("wait 2");
        Jogo.Perto(Jogo.Objeto("Quarto103").transform.position, pivo.position);
    }

    [Fact]
    public void Tarefas_CamaDepoisEstrelasVitoriaEDinheiroRich()
    {
        Jogo.Abrir("Hotel");
        // TarefaConcluida with no bed bought yet is expected to show the bed task.
        Jogo.Fazer("button Hud.TarefaConcluida");
        Assert.Equal("Compre uma cama de solteiro", Jogo.Texto("Tarefa_Text"));

        Jogo.Comprar("CamaSolteiro", 0, 10);
        Jogo.Fazer("button Hud.TarefaConcluida");
        Assert.Equal("Receba 25 estrelas", Jogo.Texto("Tarefa_Text"));
        // Buying the bed completes the first task: OneTask is recorded and the 25-star task
        // follows, with no victory yet.
        Assert.True(Jogo.Feita("OneTask"));
        Assert.False(Jogo.Ativo("Vitoria_Panel"));
        GameManager.instance.estrelas = 25;
        Jogo.Fazer("button Hud.TarefaConcluida");
        Assert.True(Jogo.Ativo("Vitoria_Panel"));

        Assert.False(Jogo.Feita("Rich"));
        // Mouse(0, 10) gives "mouse 225 575", the bed's cell, and the click picks the bed up. X
        // then sells it with money set to 9950, which is expected to record Rich.
        Jogo.Fazer(Jogo.Mouse(0, 10), "click 0");
        GameManager.instance.dinheiro = 9950;
        Jogo.Fazer("key X");
        Assert.True(Jogo.Feita("Rich"));
    }

    [Fact]
    public void Placa_OlhaParaOndeACameraOlha()
    {
        Jogo.Abrir("Hotel");
        Jogo.Fazer("frames 1");
        // After one frame, the sign's forward vector must match the camera's within 0.01.
        Jogo.Perto(Camera.main.transform.forward, Jogo.Objeto("Placa").transform.forward);
    }

    [Fact]
    public void Depuracao_TGravaYListaEHNaoConstroiNada()
    {
        Jogo.Abrir("Hotel");
        Jogo.Fazer("key T");
        // T is pressed first, then Saida captures what Y prints; each of the four achievements
        // must appear as name :: False.
        string saida = Jogo.Saida("key Y");
        foreach (string nome in new[] { "BigMistake", "OneTask", "Rich", "Zerou" })
            Assert.Contains(nome + " :: False", saida);
        Jogo.Fazer("key H");
        // After H, no Selectable object exists and no build is in progress.
        Assert.Empty(Jogo.Moveis());
        Assert.False(BuildingSystem.current.IsBuilding);
    }
}
