using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guest queue where slot 0 of posicaoList is the front. An empty position list throws in the
/// constructor.
/// </summary>
public class FilaDeEspera
{
    List<MovimentoAgent> hospedeList;

    List<Vector3> posicaoList;
    Vector3 posicaoEntrada;

    public FilaDeEspera(List<Vector3> posicaoList)
    {
        this.posicaoList = posicaoList;
        posicaoEntrada = posicaoList[posicaoList.Count - 1];

        hospedeList = new List<MovimentoAgent>();
    }

    public bool PrecisoAddHospede()
    {
        if(hospedeList.Count < posicaoList.Count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The guest walks to the slot matching its index. A guest past the last slot throws, so check
    /// PrecisoAddHospede first.
    /// </summary>
    public void AddHospede(MovimentoAgent hospede)
    {        
        hospedeList.Add(hospede);
        hospede.MoveTo(posicaoList[hospedeList.IndexOf(hospede)]);
        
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
            MovimentoAgent firstClear = hospedeList[0];
            hospedeList.RemoveAt(0);
            RealocarTodosHospedes();
            return firstClear;
        }
    }
   

    /// <summary>
    /// Guest i is sent to slot i, so after the head is removed everyone steps up one slot.
    /// </summary>
    public void RealocarTodosHospedes()
    {
        for(int i = 0; i < hospedeList.Count; i++)
        {
            hospedeList[i].MoveTo(posicaoList[i]);
        }
    }
}
