/*
 * Drives one guest with a NavMeshAgent. On its first Update the guest registers with the waiting
 * line; after that, MoveTo2 targets are chased each frame until the guest is within one unit, and
 * reaction icons are swapped by enum index. TempoDeEspera starts a waiting countdown, after which
 * a guest whose order was not accepted turns angry. AceitarPedido checks the chosen room against
 * the order and either starts a timed stay that pays money and stars or sends the guest out with a
 * star penalty. Both outcomes set the room's entry in Balcao's quartosLivres back to true.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using Random = UnityEngine.Random;
using TMPro;

public class MovimentoAgent : MonoBehaviour
{
    /// <summary>
    /// Seconds the guest waits in line; Update counts it down on screen while the Espera coroutine
    /// runs.
    /// </summary>
    private float tempoDeEspera = 60;
    
    [SerializeField]
    private GameObject destino;

    [SerializeField]
    private GameObject pedido;

    [SerializeField]
    private GameObject saida_GameObject;

    public TextMeshProUGUI tempoEspera_text;
    public TextMeshProUGUI tempoEstadia_text;

    public GameObject botaoConcluir;

    private NavMeshAgent navMeshAgent;

    private bool balcaoPedido = false;
    private bool addNaFila = false;
    private bool caminhar = false;

    private bool pedidoAceito = false;

    private bool esperando = false;

    private float tempoEstadia = 0;
    private float contTempoEstadia = 0;

    private Vector3 destinoCaminhada;

    public GameObject[] reacoes_GO;

    public GameObject reacaoAtual_GO;

    private Reacoes reacaoAtual;

    public Animator animator;

    public enum Reacoes
    {
        NADA,
        AGUARDANDO,
        FELIZ,
        RAIVA,
        TRISTE
    }
    void Start()
    {
        reacaoAtual_GO = reacoes_GO[0];
        reacaoAtual = Reacoes.NADA;

        navMeshAgent = GetComponent<NavMeshAgent>();
        destino = GameObject.Find("Destino");
        pedido = GameObject.Find("PedidoPrefab_Panel");
        saida_GameObject = GameObject.Find("Saida");
    }

    
    void Update()
    {
        // Keeps re-issuing the stored target while the guest is more than one unit away; within
        // that distance the walk flag clears and the agent is no longer redirected.
        if(caminhar && Vector3.Distance(transform.position, destinoCaminhada) >= 1f)
        {
            navMeshAgent.destination = destinoCaminhada;
            print("indo para o Destino");
        }
        else
        {
            caminhar = false;
        }



        if (!addNaFila)
        {
            // Runs once per guest; if the line is full, AddHospede ignores the call and the guest
            // is not tried again.
            GameManager.instance.filaEsperando.AddHospede(this);
            addNaFila = true;
        }
        

        if (esperando)
        {
            tempoDeEspera -= Time.deltaTime;
            tempoEspera_text.text = string.Format("{0}", (int)(tempoDeEspera));
        }

        if (pedidoAceito)
        {
            ContadorTempoEstadia();
        }
    }

    public void ContadorTempoEstadia()
    {
        // Stops once the count drops below zero, so the truncated display settles at 0.
        if(contTempoEstadia >= 0)
        {
            contTempoEstadia -= Time.deltaTime;
            tempoEstadia_text.text = string.Format("{0}", (int)(contTempoEstadia));
        }   
    }

    public void AceitarPedido(ListaDePedidos pedido, int quarto)
    {
        
        pedidoAceito = true;

        // Stay length is day length times nights: with a 10-second day and 3 nights, the guest
        // stays 30 scaled seconds.
        tempoEstadia = GameManager.instance.maxTempoDoDia * pedido.noites;
        contTempoEstadia = tempoEstadia;


         

        // aqui ve se tem a quantidade de movelis demandados no quarto disponivel. se sim ele ganha e calcula uma estadia
        if
        (
            Quartos.current.VerifyObjects("CamaSolteiro", pedido.camasS, "BedRoom", quarto) &&
            Quartos.current.VerifyObjects("CamaCasal", pedido.camasC, "BedRoom", quarto) &&
            Quartos.current.VerifyObjects(pedido.requisito, pedido.contRequisito, "BedRoom", quarto)
        )
        {
            Hud.hudInstance.naoTemCama_GameObject.SetActive(false);

            StartCoroutine(Estadia(tempoEstadia, quarto, pedido));
        }
        else //se nao, perde estrelas e vai embora
        {
            Hud.hudInstance.naoTemCama_GameObject.SetActive(true);
            print("nao tem cama");
            TrocarReacao(Reacoes.TRISTE);

            // Random.Range(1, 6) removes 1 to 5 stars; the same range is added when a stay
            // completes.
            GameManager.instance.estrelas -= Random.Range(1, 6);
            Hud.hudInstance.AtualizarEstrelas();

            MoveTo2(saida_GameObject.transform.position);
            Balcao.instaceBalcao.quartosLivres[quarto] = true;
        }
    }

    IEnumerator Estadia(float tempoEstadia, int quarto, ListaDePedidos pedido)
    {
        print(" vou sair daki 15s");
        TrocarReacao(Reacoes.FELIZ);

        // WaitForSeconds uses scaled time, so pausing or speeding up the game stretches or
        // shortens the stay.
        yield return new WaitForSeconds(tempoEstadia);

        

        MoveTo(saida_GameObject.transform.position);
        
        GameManager.instance.estrelas += Random.Range(1, 6);
        GameManager.instance.dinheiro += pedido.valor;
        Hud.hudInstance.AtualizarDinheiro();
        Hud.hudInstance.AtualizarEstrelas();
        Balcao.instaceBalcao.quartosLivres[quarto] = true;
        print("tempo estadia " + tempoEstadia);
    }

    public void MoveTo(Vector3 posicao)
    {
        navMeshAgent.destination = posicao;
    }
    public void MoveTo2(Vector3 posicao)
    {
        destinoCaminhada = posicao;
        caminhar = true;
    }


    public void TempoDeEspera()
    {
        StartCoroutine(Espera(tempoDeEspera));
        print(" vou esperar na fila2");
    }

    IEnumerator Espera(float tempoEspera)
    {
        print(" vou esperar na fila");
        esperando = true;
        TrocarReacao(Reacoes.AGUARDANDO);

        yield return new WaitForSeconds(tempoEspera);

        esperando = false;
        // Only a guest whose order was still not accepted at the end of the wait reports failure
        // to the counter.
        if (!pedidoAceito)
        {
            Balcao.instaceBalcao.PassarInstrução(false);
            TrocarReacao(Reacoes.RAIVA);
        }
    }
    public void TrocarReacao(int n)
    {
        // Only 1 and 4 map to reactions; any other value leaves the current icon shown.
        switch (n)
        {
            case 1:
                TrocarReacao(Reacoes.AGUARDANDO);
                break;
            case 4:
                TrocarReacao(Reacoes.TRISTE);
                break;
        }
    }

    public void TrocarReacao(Reacoes reacao)
    {
        reacaoAtual_GO.SetActive(false);

        // reacoes_GO must follow the enum order, NADA to TRISTE, with at least five entries.
        reacoes_GO[(int)reacao].SetActive(true);

        reacaoAtual_GO = reacoes_GO[(int)reacao];
    }
}
