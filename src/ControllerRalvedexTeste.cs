/*
 * Debug keys: H starts building the "Cama" furniture, T marks the "Teste" achievement done, and Y
 * loads achievements into TempConqLista and prints each name with its state.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControllerRalvedexTeste : MonoBehaviour
{
    public BuildingSystem grid;
    public List<Conquest> TempConqLista = new List<Conquest>();

    public ConquistasTemp ach;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.H))
        {
            grid.ConstruirMovel("Cama");
        }
        if (Input.GetKeyDown(KeyCode.T))
        {
            ach = new ConquistasTemp();
            ach.AlterarConquista("Teste", true);
           
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            print("d");
            ach = new ConquistasTemp();
            // Each key press works through a fresh ConquistasTemp.
            ach.LoadData(ref TempConqLista);
            foreach (Conquest conq in TempConqLista)
            {
                print(string.Format("{0} :: {1}", conq.name, conq.isDone));
            }
        }
    }

    public class Conq
    {
        public string name;
        public bool isDone;
    }
}
