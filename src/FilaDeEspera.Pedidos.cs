/*
 * Runs the guest waiting line and a stack of generated orders. Guests are appended up to the
 * number of slot positions, and each one walks to the slot whose index matches its place in the
 * list. Removing a guest makes every remaining guest walk to the slot of its new index, so the
 * line closes up. pos is raised on add and lowered on remove, so it matches the guest count. The
 * order stack must hold an entry before AddHospede runs, since it pops one and then pushes a
 * replacement.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class ListaDePedidos
{
    public int noites;
    public int valor;
    public int camasS;
    public int camasC;
    public int contRequisito;
    public string requisito;
    public ListaDePedidos(int noites, int valor, int camasS, int camasC, int Crequisitos, string Requisito)
    {
        this.noites = noites;
        this.valor = valor;
        this.camasS = camasS;
        this.camasC = camasC;
        contRequisito = Crequisitos;
        requisito = Requisito;
    }
        
    
}
public partial class FilaDeEspera
{
    List<Vector3> listaDePilhaP = new List<Vector3>();

    Stack<ListaDePedidos> listaDePedidos = new Stack<ListaDePedidos>();

    MovimentoAgent hospedeX;

    int pos = 0;

    /// <summary>
    /// Counts the pushes made by EmbaralharPedidos; once it reaches 15, later calls push nothing.
    /// </summary>
    int embaralharOrden = 0;
    

    public MovimentoAgent PrimeiroHospede()
    {
        if (hospedeList.Count > 0)
        {
            return hospedeList[0];
        }
        else 
            return null;
        } 
    

    public int RetornarPilha()
    {
        // Integer Random.Range excludes the upper bound: 1 to 3 nights, a price of 200 to 449, one
        // or two single beds and zero to three of the requirement.
        int noites = Random.Range(1, 4);
        int valor = Random.Range(200, 450);

        int camasS = Random.Range(1, 3);
        int camasC = 0;

        int contRequisito = Random.Range(0, 4);

        string requisito = "null";

        switch (Random.Range(0, 3))
        {
            case 0:
                
                break;
            case 1:
                requisito = "Frigobar";

                break;
            case 2:
                requisito = "MesaPequena";

                break;

        }
        
        listaDePedidos.Push(new ListaDePedidos(noites, valor, camasS, camasC, contRequisito,requisito));

        // Yields 0, 1 or 2; AddHospede passes it to TrocarReacao(int), which reacts only to 1.
        return Random.Range(0, 3);
        
    }

    public void EmbaralharPedidos()
    {
        while (embaralharOrden < 15) 
        {
            RetornarPilha();
            embaralharOrden++;
        }
        
    }

    public void LimparFila(MovimentoAgent hospede)
    {
        RealocarTodosHospedes();
    }
    public void RealocarTodosHospedes()
    {
        int c = hospedeList.Count;



        for(int i = 0; i < c; i++)
        {
            hospedeList[i].MoveTo2(posicaoList[i]);
        }
        
        
    }

    public void AddHospede(MovimentoAgent hospedeN)
    {
        if (hospedeList.Count < posicaoList.Count)
        {


            hospedeList.Add(hospedeN);
            hospedeN.MoveTo2(posicaoList[pos]);
            pos++;

            listaDePedidos.Pop();
            hospedeN.TrocarReacao(RetornarPilha());
        }
    }

    public void RetirarHospede(MovimentoAgent hospede, ListaDePedidos pedido, int quarto)
    {
        hospedeList.Remove(hospede);
        
        RealocarTodosHospedes();

        hospede.AceitarPedido(pedido, quarto);

        pos--;
    }
}
