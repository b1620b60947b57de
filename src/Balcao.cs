/*
 * Front desk for arriving guests. When an object tagged Player enters the trigger, it keeps that
 * guest, shows the order panel, has Pedido generate an order, appends the order to listaDePedidos
 * and starts the guest's wait timer. The UI then calls PassarInstrução with the guest's answer.
 * True opens the empty-room list, from which EscolhaQuarto assigns a room; false sends the guest
 * to the exit.
 */
using System.Collections.Generic;
using UnityEngine;

public class Balcao : MonoBehaviour
{
    public static Balcao instaceBalcao;

    #region Inspector Reference
    [SerializeField] GameObject pedido_Go, spawnPedido_Go, hospedePrimeiro_Go;
    [SerializeField] GameObject listaQuartosVazios_Go;
    [SerializeField] GameObject[] quartos_Go;
    public GameObject saida_Go;
    #endregion

    #region Privates References
    Pedido pedido_Cs;
    MovimentoAgent hospede_Cs;
    #endregion

    #region Private values
    /// <summary>
    /// Indexed by room number, in step with quartos_Go; true means the room can still be given out,
    /// and EscolhaQuarto sets it to false when a guest takes it.
    /// </summary>
    public bool[] quartosLivres;
    #endregion

    public List<ListaDePedidos> listaDePedidos = new List<ListaDePedidos>();
    private void Awake()
    {
        instaceBalcao = this;
    }
    void Start()
    {
       
    }
   
    void Update()
    {
       
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            hospedePrimeiro_Go = other.gameObject;
            hospede_Cs = other.GetComponent<MovimentoAgent>();
            pedido_Go.SetActive(true);
            pedido_Cs = pedido_Go.GetComponent<Pedido>();
            GuardaPedido();
            hospede_Cs.TempoDeEspera();

        }
    }

    #region Metodos
    public void GuardaPedido()
    {
        pedido_Cs.GerarPedido();
        // The newest order always ends up last in the list, which EscolhaQuarto relies on.
        listaDePedidos.Add(new ListaDePedidos(pedido_Cs.noites, pedido_Cs.valor, pedido_Cs.camasS, 
            pedido_Cs.camasC, pedido_Cs.nivelRequisitos, pedido_Cs.requisitos.ToString()));
    }
    public void PassarInstrução(bool pedido)
    {
        if (pedido)
        {
            listaQuartosVazios_Go.SetActive(true);
        }
        else
        {
            hospede_Cs.TrocarReacao(MovimentoAgent.Reacoes.TRISTE);
            // GetPrimeiroDaFila also removes that guest from the queue and moves the rest forward,
            // so each call takes a different guest.
            GameManager.instance.filaEsperando.GetPrimeiroDaFila().MoveTo(saida_Go.transform.position);
            pedido_Go.SetActive(false);
            listaQuartosVazios_Go.SetActive(false);
            print("VA EMBORA");
        }
    }

    public void EscolhaQuarto(int quarto)
    {
        // Choosing a room that is already taken does nothing and leaves both panels open for
        // another choice.
        if (quartosLivres[quarto] == true)
        {
            quartosLivres[quarto] = false;
            // Hands over the most recent order together with the chosen room index.
            hospede_Cs.AceitarPedido(listaDePedidos[listaDePedidos.Count - 1], quarto);
            GameManager.instance.filaEsperando.GetPrimeiroDaFila().MoveTo(quartos_Go[quarto].transform.position);
                     
            listaQuartosVazios_Go.SetActive(false);
            pedido_Go.SetActive(false);
        }
    }
    #endregion
}
