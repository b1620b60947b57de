/*
 * Holds an in-memory list of achievements, each with a name, a description, a count and a done
 * flag; AdicionarConquista appends to it.
 */
using System.Collections.Generic;
using UnityEngine;

public class JsonConquistas
{
    private string path = Application.persistentDataPath + "/AchievementsBraberia.json";

    public List<Achievement> conquistasLista = new List<Achievement>();
    
    public void SalvarInfo()
    {
        
    }

    public void CarregarInfo()
    {
        
    }

    private void CarregarJson()
    {
        
    }

    public void AdicionarConquista(string nome, string description, int howmany, bool isDone)
    {
        // GerarConquista returns a new object built from its arguments, so c1 only serves to make
        // the call and is not the object that gets added.
        Achievement c1 = new Achievement();
        conquistasLista.Add(c1.GerarConquista(nome, description, howmany, isDone));
    }
    
}

public class Achievement
{
    public string name;
    public string description;
    public int howMany;
    public bool isDone;

    public Achievement GerarConquista(string name, string description, int howMany, bool isDone)
    {
        return new Achievement
        {
            name = name,
            description = description,
            howMany = howMany,
            isDone = isDone
        };
        
    }
}
