/*
 * Menu HUD whose Awake creates the achievement file if it is missing and loads it. Buttons then
 * show earned achievements, mark BigMistake when a game starts, toggle objects, change scene and
 * quit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class HudMenu : MonoBehaviour
{

    public ConquistasTemp ach;

    [Header("ListaDeAchievement")]
    private List<Conquest> achList = new List<Conquest>();

    [SerializeField]
    private List<GameObject> conquistas_GameObject = new List<GameObject>();


    private void Awake() 
    {
        ach = new ConquistasTemp();
        ach.CriarTemp();
        ach.LoadData(ref achList);
    }

    public void CarregarConquistas()
    {
        // Index i pairs a saved entry with its icon, so the icons must follow the order CriarTemp
        // writes (BigMistake, OneTask, Rich, Zerou), and both lists need at least four items.
        for (int i = 0; i < 4; i++)
        {
            if (achList[i].isDone)
            {
                conquistas_GameObject[i].SetActive(true);
            }
        }
    }


    public void IniciarJogoConquista()
    {
        ach = new ConquistasTemp();
        ach.AlterarConquista("BigMistake", true);
    }
    public void Ativar(GameObject objeto)
    {
        objeto.SetActive(true);
    }
    public void Desativar(GameObject objeto)
    {
        objeto.SetActive(false);
    }
    public void MudarCena(string cena)
    {
        SceneManager.LoadScene(cena);
    }

    public void Sair()
    {
        Application.Quit();
    }
}
