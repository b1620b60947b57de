/*
 * Fills an order panel with random values and shows them. GerarPedido hides every requirement
 * icon, rolls the nights (1 to 3), the price (200 to 449) and a bed type, then gives a one-in-two
 * chance of a single requirement whose icon is shown. The bed type sets the counts: single beds
 * only, double beds only, or one to two of each. RecusarPedido just sends the waiting guests back
 * to their slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pedido : MonoBehaviour
{
    
    [SerializeField]
    private Text numeroDeNoites_text;

    [SerializeField]
    private Text valorPago_text;

    [SerializeField]
    private Text numeroDeCamasS_text;

    [SerializeField]
    private Text numeroDeCamasC_text;

    public int noites;
    public int valor;
    public int camasS;
    public int camasC;

    [SerializeField]
    private Camas camas;


    [SerializeField]
    public Requisitos requisitos;

    [SerializeField]
    private GameObject[] requisitos_GO;

    public int nivelRequisitos;
    void Start()
    {
        
    }

    
    void Update()
    {
       
    }

    
    public void GerarPedido()
    { 
        
        for (int i = 0;i < System.Enum.GetValues(typeof(Requisitos)).Length; i++)
        {
            // requisitos_GO is indexed by Requisitos value, so it needs one object per enum
            // member, in the same order.
            requisitos_GO[i].SetActive(false);
        }

        noites = Random.Range(1, 4);

        valor = Random.Range(200, 450);

        camas = (Camas)Random.Range(0, 3);

        nivelRequisitos = Random.Range(0, 2);
        
        if(nivelRequisitos >= 1)
        {
            // When no requirement is rolled, requisitos keeps its previous value even though no
            // icon is shown.
            requisitos = (Requisitos)Random.Range(0, System.Enum.GetValues(typeof(Requisitos)).Length);

            requisitos_GO[(int)requisitos].SetActive(true);
        }

        // Example: camas = camaCasal gives camasS 0 and camasC 1 or 2.
        if (camas == Camas.camaSolteiro)
            {
                camasS = Random.Range(1, 3);
                camasC = 0;            
            }
        else if (camas == Camas.camaCasal)
           {
            camasS = 0;
            camasC = Random.Range(1, 3);     
            }
        else if (camas == Camas.camaCasalESolteiro)
            {
                camasS = Random.Range(1, 3);
                camasC = Random.Range(1, 3);
            }
    

        numeroDeNoites_text.text = noites.ToString();
        valorPago_text.text = valor.ToString();

        if(camasS == 0)
        {
            numeroDeCamasC_text.text = camasC.ToString();
            numeroDeCamasS_text.text = camasS.ToString();
        }
        else if(camasC == 0)
        {
            numeroDeCamasC_text.text = camasC.ToString();
            numeroDeCamasS_text.text = camasS.ToString();
        }
        else
        {
            numeroDeCamasC_text.text = camasC.ToString();
            numeroDeCamasS_text.text = camasS.ToString();
        }
    }

    public void AceitarPedido()
    {
        
    }

    public void RecusarPedido()
    {
        GameManager.instance.filaEsperando.RealocarTodosHospedes();
    }

    private enum Camas
    {
        camaSolteiro,
        camaCasal,
        camaCasalESolteiro
    }

    public enum Requisitos
    {
        MesaPequena,
        Frigobar,
        Sofa
    }
}
