using System.Linq;
using UnityEngine;
using Xunit;

public class HospedesTestes
{
    /// <summary>
    /// The slot behind the counter is one unit lower in z: 4.5 becomes 3.5.
    /// </summary>
    static readonly Vector3 balcao = new Vector3(12.5f, 0, 4.5f);
    static readonly Vector3 atrasDoBalcao = new Vector3(12.5f, 0, 3.5f);

    /// <summary>
    /// True only while the object at the reaction's enum index in reacoes_GO is active along with
    /// every parent.
    /// </summary>
    static bool Reage(GameObject hospede, MovimentoAgent.Reacoes reacao)
    {
        return hospede.GetComponent<MovimentoAgent>().reacoes_GO[(int)reacao].activeInHierarchy;
    }

    /// <summary>
    /// The 0.01 tolerance treats a guest as at the counter only once its agent has stopped there.
    /// </summary>
    static bool NoBalcao(GameObject hospede) => Vector3.Distance(hospede.transform.position, balcao) < 0.01f;

    [Fact]
    public void Hospedes_ChegamAosDezSegundosEPegamAProximaVaga()
    {
        Jogo.Abrir("Hotel");
        // The two waits bracket the ten-second arrival: none at 9.9 s, exactly one by 10.1 s.
        Jogo.Fazer("wait 9.9");
        Assert.Empty(Jogo.Hospedes());
        Jogo.Fazer("wait 0.2");
        GameObject primeiro = Assert.Single(Jogo.Hospedes());
        Color blusa = primeiro.GetComponent<Hospede>().blusaCor.material.color;
        // The shirt has one channel at zero and its strongest channel between 0.5 and 1.
        Assert.Equal(0f, Mathf(blusa, System.Math.Min), 3);
        Assert.InRange(Mathf(blusa, System.Math.Max), 0.5f, 1f);

        Assert.True(Jogo.Ate(() => NoBalcao(primeiro), 10));
        Assert.True(Jogo.Ate(() => Jogo.Hospedes().Count == 2, 35));
        Assert.True(Jogo.Ate(() => Vector3.Distance(Jogo.Hospedes()[1].transform.position, atrasDoBalcao) < 0.01f, 10));
    }

    /// <summary>
    /// Folds f over the three channels: with Max, (0.2, 0.7, 0) gives 0.7.
    /// </summary>
    static float Mathf(Color c, System.Func<float, float, float> f) => f(c.r, f(c.g, c.b));

    [Fact]
    public void Balcao_DaOPedidoEMandaOHospedeEmboraPelaSaida()
    {
        Jogo.Abrir("Hotel");
        Assert.True(Jogo.Ate(() => Jogo.Hospedes().Count == 1 && NoBalcao(Jogo.Hospedes()[0]), 20));
        GameObject primeiro = Jogo.Hospedes()[0];
        Assert.True(Jogo.Ativo("PedidoPrefab_Panel"));
        Assert.InRange(int.Parse(Jogo.Texto("Noites_Text")), 1, 3);
        Assert.InRange(int.Parse(Jogo.Texto("Valor_Text")), 200, 449);
        int camasS = int.Parse(Jogo.Texto("CamasS_Text")), camasC = int.Parse(Jogo.Texto("CamasC_Text"));
        Assert.True(camasS + camasC > 0 && camasS <= 2 && camasC <= 2);
        Jogo.Fazer("wait 1");
        // The shown wait counts down from the counter arrival, so one second later it reads 58.
        Assert.Equal("58", primeiro.GetComponent<MovimentoAgent>().tempoEspera_text.text);

        // The refusal waits until the second guest's agent has a destination, so it is already
        // heading for the line.
        Assert.True(Jogo.Ate(() => Jogo.Hospedes().Count == 2 && !Jogo.Hospedes()[1].GetComponent<UnityEngine.AI.NavMeshAgent>().destination.Equals(default(Vector3)), 40));
        Jogo.Fazer("button Pedido.RecusarPedido");
        Jogo.Fazer("button Balcao.PassarInstrução false");
        Assert.True(Reage(primeiro, MovimentoAgent.Reacoes.TRISTE));
        Assert.False(Jogo.Ativo("PedidoPrefab_Panel"));
        // A destroyed guest tests false, so this waits for the departure to finish.
        Assert.True(Jogo.Ate(() => !primeiro, 10));
        // With the first guest gone, the second moves to index 0.
        GameObject segundo = Jogo.Hospedes()[0];
        Assert.True(Jogo.Ate(() => NoBalcao(segundo), 10));
        Assert.True(Jogo.Ativo("PedidoPrefab_Panel"));

        // The next guest takes the slot right behind the last one in line.
        Assert.True(Jogo.Ate(() => Jogo.Hospedes().Count == 2, 40));
        Assert.True(Jogo.Ate(() => Vector3.Distance(Jogo.Hospedes()[1].transform.position, atrasDoBalcao) < 0.01f, 10));
    }

    [Fact]
    public void Quartos_MobiliadoPagaVazioCustaEstrelasOcupadoNaoMuda()
    {
        Jogo.Abrir("Hotel");
        // Room 0 gets beds and furniture; room 1 stays empty.
        foreach ((string movel, int x, int z) in new[] { ("CamaSolteiro", 0, 10), ("CamaSolteiro", 2, 10), ("CamaCasal", 4, 10),
            ("CamaCasal", 0, 12), ("MesaPequena", 2, 12), ("Frigobar", 4, 12), ("Sofa", 0, 14) })
            Jogo.Comprar(movel, x, z);
        // The seven pieces cost 750 of the starting 2000.
        Assert.Equal(1250, GameManager.instance.dinheiro);
        Assert.True(Jogo.Ate(() => Jogo.Hospedes().Count == 2 && NoBalcao(Jogo.Hospedes()[0]), 50));
        GameObject primeiro = Jogo.Hospedes()[0];
        int noites = int.Parse(Jogo.Texto("Noites_Text")), valor = int.Parse(Jogo.Texto("Valor_Text"));

        Jogo.Fazer("button Balcao.PassarInstrução true");
        Assert.True(Jogo.Ativo("QuartosVazios_Panel"));
        Jogo.Fazer("button Balcao.EscolhaQuarto 0");
        Assert.True(Reage(primeiro, MovimentoAgent.Reacoes.FELIZ));
        Assert.False(Jogo.Ativo("QuartosVazios_Panel") || Jogo.Ativo("PedidoPrefab_Panel"));
        // The stay lasts nights times the day length, for example 2 × maxTempoDoDia seconds.
        float fim = noites * GameManager.instance.maxTempoDoDia;

        GameObject segundo = Jogo.Hospedes()[1];
        Assert.True(Jogo.Ate(() => NoBalcao(segundo) && Jogo.Ativo("PedidoPrefab_Panel"), 10));
        // Choosing the taken room 0 again leaves the panel open, keeps the guest waiting and costs
        // no stars.
        Jogo.Fazer("button Balcao.PassarInstrução true", "button Balcao.EscolhaQuarto 0");
        Assert.True(Jogo.Ativo("QuartosVazios_Panel") && NoBalcao(segundo));
        Assert.Equal(0, GameManager.instance.estrelas);

        // An empty room costs between 1 and 5 stars and leaves the room free.
        Jogo.Fazer("button Balcao.EscolhaQuarto 1");
        Assert.InRange(GameManager.instance.estrelas, -5, -1);
        Assert.True(Jogo.Ativo("NaoTemCama_Panel"));
        Assert.True(Reage(segundo, MovimentoAgent.Reacoes.TRISTE));
        Assert.True(Balcao.instaceBalcao.quartosLivres[1]);
        Assert.False(Balcao.instaceBalcao.quartosLivres[0]);
        Assert.True(Jogo.Ate(() => !segundo, 10));

        int estrelas = GameManager.instance.estrelas;
        // When the stay ends, room 0 frees up, the full price is paid and 1 to 5 stars come back.
        Assert.True(Jogo.Ate(() => Balcao.instaceBalcao.quartosLivres[0], fim));
        Assert.Equal(1250 + valor, GameManager.instance.dinheiro);
        Assert.InRange(GameManager.instance.estrelas - estrelas, 1, 5);
    }

    [Fact]
    public void Espera_HospedeSemAtendimentoVaiEmboraComRaiva()
    {
        Jogo.Abrir("Hotel");
        Assert.True(Jogo.Ate(() => Jogo.Hospedes().Count == 1 && NoBalcao(Jogo.Hospedes()[0]), 20));
        GameObject hospede = Jogo.Hospedes()[0];
        // The guest is still waiting at 59 s and angry by 60.1 s.
        Jogo.Fazer("wait 59");
        Assert.True(NoBalcao(hospede));
        Jogo.Fazer("wait 1.1");
        Assert.True(Reage(hospede, MovimentoAgent.Reacoes.RAIVA));
        Assert.True(Jogo.Ate(() => !hospede, 10));
    }
}
