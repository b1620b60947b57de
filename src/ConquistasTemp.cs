/*
 * Persists an achievement list as JSON in Unity's persistent data folder. CriarTemp writes four
 * unfinished entries only when the file is absent. Every other public call reads the file back
 * first, so the file must already exist, because File.ReadAllText throws when it does not.
 * AlterarConquista and LoadData each reload before acting, so separate instances see each other's
 * saved changes.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class ConquistasTemp
{

    private string path = Application.persistentDataPath + "/TempConquistasBraberia.json";

    public List<Conquest> conquista = new List<Conquest>();

    public void CriarTemp()
    {
        if(!File.Exists(path))
        {
            conquista.Add(new Conquest().RetornarNovo("BigMistake", false));
            conquista.Add(new Conquest().RetornarNovo("OneTask", false));
            conquista.Add(new Conquest().RetornarNovo("Rich", false));
            conquista.Add(new Conquest().RetornarNovo("Zerou", false));
            SaveData(conquista);
        }
    }

    public void AlterarConquista(string name, bool isDone)
    {
        LoadJson();
        int i = 0;
        // Every entry whose name matches is updated. An unknown name leaves the list unchanged,
        // but the file is still rewritten.
        foreach (Conquest item in conquista)
        {
            if(item.name == name)
            {
               conquista[i].isDone = isDone;
            }
            i++;
        }
        SaveData(conquista);
    }

    
    private void SaveData(List<Conquest> conq)
    {
        this.conquista = conq;
        
        string json = JsonUtility.ToJson(this, true);
        File.WriteAllText(path, json);
    }
    public void LoadData(ref List<Conquest> list)
    {
        LoadJson();
        // After this, list and conquista refer to the same List; a later LoadJson replaces
        // conquista with a new list and leaves the caller's list as it was.
        list = conquista;
    }

    private void LoadJson()
    {
        string answers = File.ReadAllText(path);
        ConquistasTemp loadedAnswers = JsonUtility.FromJson<ConquistasTemp>(answers);
        conquista = loadedAnswers.conquista;
    }
}





[System.Serializable]
public class Conquest
{
    public string name;
    public bool isDone;

    public Conquest RetornarNovo(string n, bool done)
    {
        name = n;
        isDone = done;
        return this;
    }

}
