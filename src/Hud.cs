/*
 * Scene HUD reached through the static hudInstance set in Awake. It shows money, stars and the
 * day-progress slider, and it runs a two-step task chain. Buying a single bed sets tarefa0;
 * TarefaConcluida then switches to the 25-star task and unlocks the OneTask achievement. Once
 * contTarefas is 1, reaching 25 stars shows the victory screen. Money updates also unlock Rich at
 * 10000 or more.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Hud : MonoBehaviour
{
    public static Hud hudInstance;

    public ConquistasTemp ach;

    //----------tempo
    [SerializeField]
    private Slider tempo_Slider;

    //-----------ganhou
    [SerializeField]
    private GameObject telaVitoria;

    private bool moneyConquista = false;

    
    public GameObject naoTemCama_GameObject;

    public int tarefa0 = 0;
    
    private int contTarefas = 0;

    [SerializeField]
    private Text dinheiro_text;
    [SerializeField]
    private Text estrelas_text;

    [SerializeField]
    private Text progressoTarefa_text;

    [SerializeField]
    private Text Tarefa_text;
    [SerializeField]
    private Text requisito_text;

    void Awake()
    {
        hudInstance = this;
    }

    
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    public void TarefaConcluida()
    {
        // Both checks run in the same call, so the second one can fire right after the first if 25
        // stars are already held.
        if(contTarefas == 0 && tarefa0 >= 1)
        {
            Tarefa_text.text = "Receba 25 estrelas";
            progressoTarefa_text.text = GameManager.instance.estrelas.ToString();
            requisito_text.text = "25";
            contTarefas++;
            print("COMPLETEI a 1");

            ach = new ConquistasTemp();
            ach.AlterarConquista("OneTask", true);
        }
        if (contTarefas == 1 && GameManager.instance.estrelas >= 25)
        {
            telaVitoria.SetActive(true);
        }
    }

    public void Tarefa0(string nome_Movel)
    {
        if(nome_Movel == "CamaSolteiro")
        {
            tarefa0 = 1;
            progressoTarefa_text.text = "1";
            
        }
    }

    public void AtualizarDinheiro()
    {
        
        dinheiro_text.text = GameManager.instance.dinheiro.ToString();

        ConquistaMoney();
    }
    public void AtualizarEstrelas()
    {
        
        estrelas_text.text = GameManager.instance.estrelas.ToString();
        
        if(contTarefas == 1)
            progressoTarefa_text.text = GameManager.instance.estrelas.ToString();
    }

    public void SetMaxTempo(float tempo)
    {
        tempo_Slider.maxValue = tempo;
        
    }
    public void SetTempo(float tempo)
    {
        tempo_Slider.value = tempo;
        
    }

    private void ConquistaMoney()
    {
        // Checked on every money update, so while money stays at or above 10000 the save file is
        // reread and rewritten each time.
        if(GameManager.instance.dinheiro >= 10000)
        {
            ach = new ConquistasTemp();
            ach.AlterarConquista("Rich", true);
        }
    }
}
