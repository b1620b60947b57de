/*
 * Waiting queue of guests laid over a list of slot positions, whose last entry is the entrance;
 * more guests are wanted while there are fewer guests than slots.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class FilaDeEspera
{
    List<MovimentoAgent> hospedeList;

    List<Vector3> posicaoList;
    Vector3 posicaoEntrada;

    public FilaDeEspera(List<Vector3> posicaoList)
    {
        this.posicaoList = posicaoList;
        // The position list must be non-empty, or this index throws.
        posicaoEntrada = posicaoList[posicaoList.Count - 1];

        hospedeList = new List<MovimentoAgent>();

        EmbaralharPedidos();
    }

    public bool PrecisoAddHospede()
    {
        if(hospedeList.Count < posicaoList.Count)
        {
            return true;
        }
        return false;
    }

    //Ta pegando todos os hospedes da fila e se movendo de novo
    public MovimentoAgent GetPrimeiroDaFila()
    {
        if (hospedeList.Count == 0)
        {
            return null;
        }
        else 
        {
            // Returns null on an empty queue; otherwise the head is removed and handed back.
            MovimentoAgent firstClear = hospedeList[0];
            hospedeList.RemoveAt(0);
            pos--;
            RealocarTodosHospedes();
            return firstClear;
        }
    }
}
