/*
 * Keeps, by name, which furniture pieces sit in the hall and in rooms 1 to 4, as one string list
 * per area. BuildingSystem adds names when a piece passes CanBePlaced and removes them through
 * RemoveObject when a piece is lifted. VerifyObjects lets other code check that an area holds
 * enough of one piece. The lists are not serialized, so each run starts with them empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class Quartos : MonoBehaviour
{
    [System.NonSerialized]
    public static Quartos current;
    [System.NonSerialized]
    public List<string> objectsInHall = new List<string>();
    [System.NonSerialized]
    public List<string> objectsInRoom1 = new List<string>();
    [System.NonSerialized]
    public List<string> objectsInRoom2 = new List<string>();
    [System.NonSerialized]
    public List<string> objectsInRoom3 = new List<string>();
    [System.NonSerialized]
    public List<string> objectsInRoom4 = new List<string>();

    private void Awake()
    {
        // The most recent Awake sets the shared instance.
        current = this;
    }

    void Update()
    {
        // Debug dump of every list. H also triggers the test build in ControllerRalvedexTeste.
        if (Input.GetKeyDown(KeyCode.H))
        {
            foreach(string str in objectsInHall)
            {
                print("Hall: " + str);
            }
            foreach (string str in objectsInRoom1)
            {
                print("Quarto 1: " + str);
            }
            foreach (string str in objectsInRoom2)
            {
                print("Quarto 2: " + str);
            }
            foreach (string str in objectsInRoom3)
            {
                print("Quarto 3: " + str);
            }
            foreach (string str in objectsInRoom4)
            {
                print("Quarto 4: " + str);
            }
        }
    }

    /// <summary>
    /// Code -1 is the hall and 1 to 4 are rooms; any other code, such as the 0 from
    /// BuildingSystem.VerificarQuarto, removes nothing.
    /// </summary>
    public void RemoveObject(string name, int room)
    {
        switch (room)
        {
            case -1:
                // List.Remove drops only the first match, so two pieces of the same name need two
                // calls.
                objectsInHall.Remove(name);
                break;
            case 1:
                objectsInRoom1.Remove(name);
                break;
            case 2:
                objectsInRoom2.Remove(name);
                break;
            case 3:
                objectsInRoom3.Remove(name);
                break;
            case 4:
                objectsInRoom4.Remove(name);
                break;
        }
    }

    /// <summary>
    /// Only "Hall" and "BedRoom" are searched; any other room string counts 0, so the result is
    /// then true only when howmany is 0 or less. Example: with "CamaSolteiro" twice in room 1,
    /// VerifyObjects("CamaSolteiro", 2, "BedRoom", 0) counts 2 and returns true.
    /// </summary>
    public bool VerifyObjects(string name, int howmany, string room, int numeroQuarto)
    {
        int ocorrencia = 0;
        if (room == "Hall")
        {
            // numeroQuarto is ignored for the hall.
            ocorrencia = Research(-1, name, room);
        }
        else if (room == "BedRoom")
        {
            ocorrencia = Research(numeroQuarto, name, room);
        }

        if (ocorrencia >= howmany)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    private int Research(int n, string name, string room)
    {
        
        int ocorrencia = 0;
        if (room == "Hall")
        {
            foreach (string str in objectsInHall)
            {
                // Matching is exact, case-sensitive string equality.
                if(str == name)
                {
                    ocorrencia++;
                }
            }
        }
        else if (room == "BedRoom")
        {
            // Bedroom numbers here count from 0, so 0 reads room 1's list through 3 for room 4,
            // and any other number finds nothing.
            if(n == 0)
            {
                foreach (string str in objectsInRoom1)
                {
                    if (str == name)
                    {
                        ocorrencia++;
                    }
                }
            }
            else if (n == 1)
            {
                foreach (string str in objectsInRoom2)
                {
                    if (str == name)
                    {
                        ocorrencia++;
                    }
                }
            }
            else if (n == 2)
            {
                foreach (string str in objectsInRoom3)
                {
                    if (str == name)
                    {
                        ocorrencia++;
                    }
                }
            }
            else if (n == 3)
            {
                foreach (string str in objectsInRoom4)
                {
                    if (str == name)
                    {
                        ocorrencia++;
                    }
                }
            }
        }
        return ocorrencia;
    }

}
