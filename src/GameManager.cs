/*
 * Central scene controller, reached through the static instance set in Awake. Update advances an
 * in-game clock whose day lasts maxTempoDoDia seconds of scaled time and rolls over into 30-day
 * months and 12-month years. It also turns the camera pivot while Space or keypad 0 is held. The
 * other public methods are UI handlers that change the time scale, toggle screens, move the
 * camera, handle shop purchases and record the finished-game achievement. Start builds the waiting
 * line that other scripts reach through filaEsperando.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake so other scripts can use it from their Start onward; each GameManager that
    /// wakes overwrites it.
    /// </summary>
    public static GameManager instance = null;

    public Hud hud_Cs;
    public FilaDeEspera filaEsperando;
    public ConquistasTemp ach;

    [Header("Valores do Jogador")]
    public int dinheiro = 2000;
    private int dia = 2;
    private int mes = 10;
    private int ano = 2022;

    public float maxTempoDoDia = 10f;

    [SerializeField]
    private Vector3 primeiraPosicao;

    private float tamanhoDaFila = 16;

    [SerializeField]
    private GameObject screamHall_GameObject;
    [SerializeField]
    private GameObject screamQuartos_GameObject;
    [SerializeField]
    private GameObject screamLoja_GameObject;
    [SerializeField]
    private GameObject screamTarefas_GameObject;
    [SerializeField]
    private GameObject screamOpcoes_GameObject;
    [SerializeField]
    private GameObject screamDerrota_GameObject;
    [SerializeField]
    private GameObject screamVitoria_GameObject;
    [SerializeField]
    private GameObject cameraPivo;
    [SerializeField]
    private GameObject hall;
    [SerializeField]
    private GameObject quarto101;
    [SerializeField]
    private GameObject quarto102;
    [SerializeField]
    private GameObject quarto103;
    [SerializeField]
    private GameObject quarto104;
    [SerializeField]
    public GameObject grid_GameObject;
    [SerializeField]
    public GameObject editorAtivadoTexto_GameObject;


    [SerializeField]
    private GameObject pedido_GameObject;

    [SerializeField]
    private Text dia_Text;
    [SerializeField]
    private Text mes_Text;
    [SerializeField]
    private Text ano_text;

    public int estrelas = 0;
    public int valorAtualMovel = 0;

    public int contCamasS = 0;
    public int contCamasC = 0;

    [SerializeField]
    private int velocidadeCamera = 5;
    private Vector3 mousePos;

    float tempo;
    float minuto;
    bool muteOn;
    bool quartosScreamOn;
    bool lojaScreamOn = false;
    bool tarefasScreamOn = true;

    bool isGridOn = false;

    [Header("status do hotel")]
    private int numeroTotalHospedes;
    private int numeroHospedesSatisfeitos;
    private int numeroHospedesInsatisfeitos;
    

    void Awake()
    {
        instance = this; 
    }
    void Start()
    {
        // Hud.hudInstance is set in the Hud's Awake, and Unity runs every Awake in a loaded scene
        // before any Start, so it is ready here.
        Hud.hudInstance.SetMaxTempo(maxTempoDoDia);

        Hud.hudInstance.SetMaxTempo(maxTempoDoDia);
        
        Hud.hudInstance.AtualizarDinheiro();
        Hud.hudInstance.AtualizarEstrelas();

        
        // Time.timeScale is global and survives scene loads, so this clears a pause or speed-up
        // left over from before a Restart.
        Time.timeScale = 1;
        
        CriarFila();
    }

    
    void Update()
    {
        // Uses scaled delta time, so Pause stops the clock and the speed buttons make it run
        // faster.
        tempo += Time.deltaTime;
        Hud.hudInstance.SetTempo(tempo);

        // One day passes each time tempo reaches maxTempoDoDia; with the default of 10, that is
        // every 10 scaled seconds.
        if (tempo >= maxTempoDoDia)
        {
            dia += 1;
            dia_Text.text = dia.ToString();
            tempo = 0;
        }
        // Months are treated as 30 days; the day then restarts at 1.
        if(dia > 30)
        {
            mes += 1;
            mes_Text.text = mes.ToString();
            dia = 1;
            dia_Text.text = dia.ToString();
        }
        // The month likewise restarts at 1 after passing 12.
        if (mes > 12)
        {
            ano += 1;
            ano_text.text = ano.ToString();
            mes = 1;
            mes_Text.text = mes.ToString();
        }

        if (Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Keypad0))
        {
            mousePos = Input.mousePosition;

            // Only the yaw follows the mouse: the horizontal pixel position divided by 10, so a
            // cursor at x = 900 turns the pivot to 90 degrees.
            cameraPivo.transform.eulerAngles = new Vector3(cameraPivo.transform.eulerAngles.x, mousePos.x / 10, cameraPivo.transform.eulerAngles.z);
            CameraController.instace.novaRotacao = cameraPivo.transform.rotation;
        }
    }
    public void Pause()
    {
        Time.timeScale = 0;
    }
    public void Play()
    {
        Time.timeScale = 1;
    }
    public void Play2x()
    {
        // Sets time scale 3; Play3x uses 6, Play uses 1 and Pause uses 0.
        Time.timeScale = 3;
    }
    public void Play3x()
    {
        Time.timeScale = 6;
    }
    public void Opcoes()
    {
        Pause();
        screamOpcoes_GameObject.SetActive(true);
    }
    public void Continue()
    {
        Play();
        screamOpcoes_GameObject.SetActive(false);
    }
    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        
    }
    public void TerminouJogo()
    {
        // A fresh ConquistasTemp reads the saved file itself, so no earlier instance is needed,
        // but the save file must already exist because AlterarConquista reads it before writing.
        ach = new ConquistasTemp();
        ach.AlterarConquista("Zerou", true);
        Restart();
    }
    public void MudarCena(string cena)
    {
        SceneManager.LoadScene(cena);
    }
    public void Sair()
    {
        Application.Quit();
    }
    public void Som()
    {
        muteOn = !muteOn;

        AudioListener.pause = muteOn;
    }

    public void HallMoveCamera()
    {
        // Vector3.Lerp clamps t to the 0 to 1 range, so with velocidadeCamera at 5 the pivot jumps
        // straight to the target in one call.
        cameraPivo.transform.position = Vector3.Lerp(cameraPivo.transform.position, hall.transform.position, velocidadeCamera);
        CameraController.instace.novaPosicao = cameraPivo.transform.position;
        // The hall view uses a wider orthographic size than the 5.0 used for room views.
        Camera.main.orthographicSize = 10.05f;
    }
    public void QuartosScream()
    {
        quartosScreamOn = !quartosScreamOn;
        screamQuartos_GameObject.SetActive(quartosScreamOn);
    }
    public void MoveCamera(int quarto)
    {

        
        // Values 1 to 4 select rooms 101 to 104; any other value leaves the pivot where it is but
        // still applies the room zoom.
        if(quarto == 1)
        {
            cameraPivo.transform.position = Vector3.Lerp(cameraPivo.transform.position, quarto101.transform.position, velocidadeCamera);
        }else if(quarto == 2)
        {
            cameraPivo.transform.position = Vector3.Lerp(cameraPivo.transform.position, quarto102.transform.position, velocidadeCamera);
        }
        else if( quarto == 3)
        {
            cameraPivo.transform.position = Vector3.Lerp(cameraPivo.transform.position, quarto103.transform.position, velocidadeCamera);
        }
        else if( quarto == 4)
        {
            cameraPivo.transform.position = Vector3.Lerp(cameraPivo.transform.position, quarto104.transform.position, velocidadeCamera);
        }
        CameraController.instace.novaPosicao = cameraPivo.transform.position;

        

        Camera.main.orthographicSize = 5.0f;
    }
    public void LojaScream()
    {
        lojaScreamOn = !lojaScreamOn;
        screamLoja_GameObject.SetActive(lojaScreamOn);
    }
    public void TarefaScream()
    {
        tarefasScreamOn = !tarefasScreamOn;
        screamTarefas_GameObject.SetActive(tarefasScreamOn);
    }
    public void GridEditor()
    {
        if (isGridOn)
        {
            grid_GameObject.SetActive(false);
            isGridOn = false;
            editorAtivadoTexto_GameObject.SetActive(false);
        }
        
        else if (!isGridOn)
        {
            grid_GameObject.SetActive(true);
            isGridOn = true;
            editorAtivadoTexto_GameObject.SetActive(true);

        }
       
    }
    public void Derrota()
    {
        screamDerrota_GameObject.SetActive(true);
    }
    public void Vitoria()
    {
        screamVitoria_GameObject.SetActive(true);
    }

    /// <summary>
    /// Stores the price of the item picked in the shop; ComprarMovel checks it against money.
    /// </summary>
    public void ValorMovel(int valor_Movel)
    {
        valorAtualMovel = valor_Movel;
    }

    public void ComprarMovel(string nome_Movel)
    {
        // Only compares money with the price stored by ValorMovel; a passing check opens the grid
        // editor and hands the item name to BuildingSystem.
        if (dinheiro >= valorAtualMovel)
        {
            grid_GameObject.SetActive(true);
            isGridOn = true;
            editorAtivadoTexto_GameObject.SetActive(true);
            BuildingSystem.current.ConstruirMovel(nome_Movel);
            // The first task is offered only while tarefa0 is still 0, and Hud.Tarefa0 completes
            // it only for CamaSolteiro.
            if(Hud.hudInstance.tarefa0 == 0)
                Hud.hudInstance.Tarefa0(nome_Movel);
            
        }

         // Runs whether or not the purchase went through, so the shop screen closes if it was
         // open.
         LojaScream();
    }



    //----------------------------fila-----------------

    public void CriarFila()
    {
        List<Vector3> lista = new List<Vector3>();

        for (int i = 0; i < tamanhoDaFila; i++)
        {
            // Slots step one unit along negative z: slot 0 sits at primeiraPosicao and slot 3 at
            // primeiraPosicao + (0, 0, -3).
            lista.Add(primeiraPosicao + new Vector3(0, 0, -1) * i);
        }

        filaEsperando = new FilaDeEspera(lista);
    }
    public void CriarPedido()
    {


    }



}
