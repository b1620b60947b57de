/*
 * Builds the Menu and Hotel scenes object by object when Motor opens them. Registrar hands both
 * builders to Motor by name, and each builder creates GameObjects with Novo, adds the game's
 * components and wires them together. Private serialized fields are filled through Campo by
 * reflection and public ones by plain assignment, so a field renamed in a game class throws when
 * the scene is built, not at compile time. The hall, the rooms, the camera and the queue all come
 * from the coordinates in Layout, so moving one of them means checking the others. Some objects
 * are built active and switched off at the end, after every reference to them is in place.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// Builds the Menu and Hotel scenes in code from the game's classes, setting the fields that a
/// scene file would set. No art: panels and icons are blank images.
/// </summary>
public static class Cenas
{
    #region Layout
    /// <summary>
    /// Each furniture piece of the shop and its price.
    /// </summary>
    public static readonly (string nome, int valor)[] Precos =
    {
        ("CamaSolteiro", 100), ("CamaCasal", 150), ("MesaPequena", 50), ("Frigobar", 80), ("Sofa", 120)
    };

    /// <summary>
    /// The hall covers cells x 0 to 23 and z 0 to 9; room k (1 to 4) covers x 6(k-1) to 6k-1 and
    /// z 10 to 15. The queue runs from the desk towards -z, and the exit lies west of the desk.
    /// </summary>
    static readonly Vector3 primeiraPosicao = new Vector3(12.5f, 0, 4.5f);
    /// <summary>
    /// Sixteen units west of the desk on the same row, z 4.5, so it lies outside the hall, which
    /// starts at x 0.
    /// </summary>
    static readonly Vector3 posicaoSaida = new Vector3(-3.5f, 0, 4.5f);
    /// <summary>
    /// Same x as the desk and 18 units towards -z, so guests walk straight up the queue line to the
    /// desk.
    /// </summary>
    static readonly Vector3 posicaoSpawn = new Vector3(12.5f, 0, -13.5f);

    /// <summary>
    /// The camera looks straight down on its pivot: at size 9 one unit is 50 pixels and the
    /// screen's centre (800, 450) is world (12, 8).
    /// </summary>
    static readonly Vector3 posicaoPivo = new Vector3(12, 0, 8);
    #endregion

    /// <summary>
    /// Must run before Motor.AbrirCena. These are the names that Anfitriao opens first and that
    /// MudarCena.scene asks for.
    /// </summary>
    public static void Registrar()
    {
        Motor.RegistrarCena("Menu", Menu);
        Motor.RegistrarCena("Hotel", Hotel);
    }

    #region Menu
    /// <summary>
    /// The achievement panels start hidden and reach HudMenu in the order BigMistake, OneTask,
    /// Rich, Zerou.
    /// </summary>
    static void Menu()
    {
        Transform canvas = Novo("Canvas", null).transform;
        HudMenu hud = Novo("HudMenu", canvas).AddComponent<HudMenu>();
        Transform painel = Painel("Conquistas_Panel", canvas, false).transform;
        List<GameObject> conquistas = new List<GameObject>();
        foreach (string nome in new[] { "BigMistake", "OneTask", "Rich", "Zerou" })
            conquistas.Add(Painel(nome + "_Image", painel, false));
        Campo(hud, "conquistas_GameObject", conquistas);
        // The play button carries no Button component. Anfitriao's button command reaches its
        // MudarCena because Clicar looks for the first active object carrying that component.
        Novo("Jogar_Button", canvas).AddComponent<MudarCena>().scene = "Hotel";
    }
    #endregion

    #region Hotel
    static void Hotel()
    {
        GameObject pivo = Novo("CameraPivo", null, posicaoPivo);
        GameObject cameraGo = Novo("Main Camera", pivo.transform, new Vector3(0, 20, 0));
        cameraGo.tag = "MainCamera";
        // Twenty units above the pivot and turned 90 degrees about x, the camera looks down -y,
        // with +z as screen up and +x as screen right. At size 9 the 900 pixel height spans 18
        // units, which gives the 50 pixels per unit of the Layout note.
        cameraGo.transform.localRotation = Quaternion.Euler(new Vector3(90, 0, 0));
        cameraGo.AddComponent<Camera>().orthographicSize = 9;
        CameraController rig = pivo.AddComponent<CameraController>();
        rig.cameraTransform = cameraGo.transform;
        rig.normalVelocidade = 0.05f;
        rig.rapidaVelocidade = 0.2f;
        rig.movimentoTempo = 5;
        rig.rotacaoValor = 1;
        rig.zoomValor = new Vector3(0, -0.5f, 0);

        // The floor is 80 by 80 and runs from y -1 up to y 0, because Caixa stands a box on its
        // point. It spans x -28 to 52 and z -36 to 44, so it lies under the hall, the rooms, the
        // exit and the spawn point, and ray casts from the camera end on it wherever nothing else
        // stands.
        Caixa(Novo("Chao", null, new Vector3(12, -1, 4)), new Vector3(80, 1, 80), false);

        GameObject gridGo = Novo("Grid", null);
        Tilemap tilemap = Novo("Tilemap", gridGo.transform).AddComponent<Tilemap>();
        TileBase hallTile = Tile("Hall");
        TileBase[] quartoTiles = { Tile("Quarto1"), Tile("Quarto2"), Tile("Quarto3"), Tile("Quarto4") };
        // Tile y is world z, because the Grid places cell (x, y) at world (x, z). The hall fills
        // 24 by 10 cells starting at (0, 0).
        Pintar(tilemap, hallTile, 0, 0, 24, 10);
        GameObject hall = Novo("Hall", null, new Vector3(12, 0, 5));
        GameObject[] quartos = new GameObject[4];
        for (int k = 0; k < 4; k++)
        {
            // Room k+1 covers cells x 6k to 6k+5 and z 10 to 15, and its object stands at the
            // centre of that block: k = 0 gives Quarto101 at (3, 0, 13).
            Pintar(tilemap, quartoTiles[k], 6 * k, 10, 6, 6);
            quartos[k] = Novo("Quarto10" + (k + 1), null, new Vector3(6 * k + 3, 0, 13));
        }

        Transform canvas = Novo("Canvas", null).transform;
        Hud hud = Novo("Hud", canvas).AddComponent<Hud>();
        Campo(hud, "dinheiro_text", Texto("Dinheiro_Text", canvas, ""));
        Campo(hud, "estrelas_text", Texto("Estrelas_Text", canvas, ""));
        Campo(hud, "tempo_Slider", Novo("Tempo_Slider", canvas).AddComponent<Slider>());
        // This is the only GameManager screen built active. The same object serves both Hud's task
        // texts and GameManager's task screen.
        GameObject tarefas = Painel("Tarefas_Panel", canvas, true);
        Campo(hud, "Tarefa_text", Texto("Tarefa_Text", tarefas.transform, "Compre uma cama de solteiro"));
        Campo(hud, "progressoTarefa_text", Texto("ProgressoTarefa_Text", tarefas.transform, "0"));
        Campo(hud, "requisito_text", Texto("Requisito_Text", tarefas.transform, "1"));
        // One victory panel is shared by Hud.telaVitoria and GameManager's victory screen.
        GameObject vitoria = Painel("Vitoria_Panel", canvas, false);
        Campo(hud, "telaVitoria", vitoria);
        hud.naoTemCama_GameObject = Painel("NaoTemCama_Panel", canvas, false);

        GameManager gm = Novo("GameManager", null).AddComponent<GameManager>();
        gm.hud_Cs = hud;
        Campo(gm, "screamQuartos_GameObject", Painel("Quartos_Panel", canvas, false));
        Campo(gm, "screamLoja_GameObject", Painel("Loja_Panel", canvas, false));
        Campo(gm, "screamTarefas_GameObject", tarefas);
        Campo(gm, "screamOpcoes_GameObject", Painel("Opcoes_Panel", canvas, false));
        Campo(gm, "screamDerrota_GameObject", Painel("Derrota_Panel", canvas, false));
        Campo(gm, "screamVitoria_GameObject", vitoria);
        Campo(gm, "cameraPivo", pivo);
        Campo(gm, "hall", hall);
        for (int k = 0; k < 4; k++)
            Campo(gm, "quarto10" + (k + 1), quartos[k]);
        gm.grid_GameObject = gridGo;
        gm.editorAtivadoTexto_GameObject = Texto("EditorAtivado_Text", canvas, "Editor ativado").gameObject;
        // Start values of the day, month and year texts.
        Campo(gm, "dia_Text", Texto("Dia_Text", canvas, "2"));
        Campo(gm, "mes_Text", Texto("Mes_Text", canvas, "10"));
        Campo(gm, "ano_text", Texto("Ano_Text", canvas, "2022"));
        // The same point as the desk and the Destino object, which is the head of the queue.
        Campo(gm, "primeiraPosicao", primeiraPosicao);

        // Template for the order card, built hidden. Balcao and GameManager both hold this one
        // object.
        GameObject pedidoGo = Painel("PedidoPrefab_Panel", canvas, false);
        Pedido pedido = pedidoGo.AddComponent<Pedido>();
        Campo(pedido, "numeroDeNoites_text", Texto("Noites_Text", pedidoGo.transform, ""));
        Campo(pedido, "valorPago_text", Texto("Valor_Text", pedidoGo.transform, ""));
        Campo(pedido, "numeroDeCamasS_text", Texto("CamasS_Text", pedidoGo.transform, ""));
        Campo(pedido, "numeroDeCamasC_text", Texto("CamasC_Text", pedidoGo.transform, ""));
        GameObject[] requisitos = new GameObject[3];
        // Each Requisitos value picks its own slot by its number, so the enum's values must lie
        // between 0 and 2.
        foreach (Pedido.Requisitos r in Enum.GetValues(typeof(Pedido.Requisitos)))
            requisitos[(int)r] = Painel(r + "_Image", pedidoGo.transform, false);
        Campo(pedido, "requisitos_GO", requisitos);
        Campo(gm, "pedido_GameObject", pedidoGo);
        // The empty-rooms list is known only to Balcao.
        GameObject livres = Painel("QuartosVazios_Panel", canvas, false);

        GameObject saida = Novo("Saida", null, posicaoSaida);
        // Exit and desk are trigger boxes 2 units tall, standing on their points.
        Caixa(saida, new Vector3(1, 2, 1), true);
        saida.AddComponent<Saida>();
        GameObject balcaoGo = Novo("Balcao", null, primeiraPosicao);
        Caixa(balcaoGo, new Vector3(0.5f, 2, 0.5f), true);
        Balcao balcao = balcaoGo.AddComponent<Balcao>();
        Campo(balcao, "pedido_Go", pedidoGo);
        Campo(balcao, "listaQuartosVazios_Go", livres);
        Campo(balcao, "quartos_Go", quartos);
        balcao.saida_Go = saida;
        // One flag per room, in the same order as quartos, and all rooms start free.
        balcao.quartosLivres = new[] { true, true, true, true };
        Novo("Destino", null, primeiraPosicao);
        Campo(Novo("SpawnHospedes", null, posicaoSpawn).AddComponent<SpawnHospedes>(), "hospede_Go", PrefabHospede());

        List<Moveis> moveis = new List<Moveis>();
        // Furniture prefabs keep the order of Precos, so index 0 of moveis_List is CamaSolteiro.
        foreach ((string nome, int valor) in Precos)
            moveis.Add(PrefabMovel(nome, valor));
        BuildingSystem construcao = Novo("BuildingSystem", null).AddComponent<BuildingSystem>();
        // The Grid goes on the grid object itself, so cells are counted from its position at the
        // world origin and line up with the painted tiles.
        construcao.gridLayout = gridGo.AddComponent<Grid>();
        construcao.moveis_List = moveis;
        Campo(construcao, "main_TileMap", tilemap);
        // The hall and room tiles are the instances painted above, so a tile read back from the
        // map is the very object held in these fields. The red and blue tiles are new instances.
        Campo(construcao, "red_Tile", Tile("Vermelho"));
        Campo(construcao, "redTemp_Tile", Tile("VermelhoTemp"));
        Campo(construcao, "blue_Tile", Tile("Azul"));
        Campo(construcao, "hall_Tile", hallTile);
        for (int k = 0; k < 4; k++)
            Campo(construcao, "room" + (k + 1) + "_Tile", quartoTiles[k]);

        Novo("Quartos", null).AddComponent<Quartos>();
        Novo("RayCastEditor", null).AddComponent<RayCastEditor>();
        Novo("ControllerRalvedexTeste", null).AddComponent<ControllerRalvedexTeste>().grid = construcao;
        Novo("Placa", null, new Vector3(12, 2, 9)).AddComponent<OlharParaCamera>();

        // These are deactivated only after all the wiring, so the references stay valid. Searches
        // limited to active objects, as in Clicar and Mostrar, skip the grid, its tilemap and the
        // editor text until they are switched on.
        gridGo.SetActive(false);
        gm.editorAtivadoTexto_GameObject.SetActive(false);
    }

    /// <summary>
    /// A guest: reactions in the order of MovimentoAgent.Reacoes, the wait and stay texts over its
    /// head, and its shirt and trousers.
    /// </summary>
    static GameObject PrefabHospede()
    {
        GameObject h = Novo("Hospede", null);
        // The Player tag is what Mostrar reports as a guest.
        h.tag = "Player";
        Caixa(h, new Vector3(0.5f, 2, 0.5f), false);
        h.AddComponent<Rigidbody>();
        h.AddComponent<NavMeshAgent>();
        MovimentoAgent agente = h.AddComponent<MovimentoAgent>();
        Hospede hospede = h.AddComponent<Hospede>();
        agente.animator = h.AddComponent<Animator>();
        List<GameObject> reacoes = new List<GameObject>();
        // Enum.GetNames lists the names by underlying value, so when the values are 0, 1, 2 and so
        // on, panel i belongs to value i.
        foreach (string nome in Enum.GetNames(typeof(MovimentoAgent.Reacoes)))
            reacoes.Add(Painel(nome, h.transform, false));
        agente.reacoes_GO = reacoes.ToArray();
        agente.tempoEspera_text = Novo("TempoEspera_Text", h.transform).AddComponent<TextMeshProUGUI>();
        agente.tempoEstadia_text = Novo("TempoEstadia_Text", h.transform).AddComponent<TextMeshProUGUI>();
        hospede.blusaCor = Novo("Blusa", h.transform).AddComponent<Renderer>();
        hospede.calcaCor = Novo("Calca", h.transform).AddComponent<Renderer>();
        Motor.Prefab(h);
        return h;
    }

    /// <summary>
    /// Builds a one-cell box standing on the ground, tagged Selectable for Mostrar. The price goes
    /// only into the Moveis entry; the PleaceableObject keeps its default Size of 1 by 1 and its
    /// price of 0.
    /// </summary>
    static Moveis PrefabMovel(string nome, int valor)
    {
        GameObject peca = Novo(nome, null);
        peca.tag = "Selectable";
        Caixa(peca, new Vector3(1, 1, 1), false);
        peca.AddComponent<PleaceableObject>();
        Motor.Prefab(peca);
        return new Moveis { name = nome, movel_GameObject = peca, nome_Movel = nome, valor_Movel = valor };
    }
    #endregion

    #region Helpers
    /// <summary>
    /// The parent is set before the local position, so posicao is relative to pai, or world space
    /// when pai is null. It defaults to the origin.
    /// </summary>
    static GameObject Novo(string nome, Transform pai, Vector3 posicao = default)
    {
        GameObject go = new GameObject(nome);
        go.transform.parent = pai;
        go.transform.localPosition = posicao;
        return go;
    }

    /// <summary>
    /// A blank Image whose ativo argument decides whether it starts shown.
    /// </summary>
    static GameObject Painel(string nome, Transform pai, bool ativo)
    {
        GameObject go = Novo(nome, pai);
        go.AddComponent<Image>();
        go.SetActive(ativo);
        return go;
    }

    static Text Texto(string nome, Transform pai, string valor)
    {
        Text t = Novo(nome, pai).AddComponent<Text>();
        t.text = valor;
        return t;
    }

    /// <summary>
    /// A box standing on the object's position.
    /// </summary>
    static void Caixa(GameObject go, Vector3 tamanho, bool gatilho)
    {
        BoxCollider caixa = go.AddComponent<BoxCollider>();
        caixa.size = tamanho;
        // Raising the centre by half the height makes the box rise from the object's y: a height
        // of 2 at y 0 covers y 0 to 2.
        caixa.center = new Vector3(0, tamanho.y / 2, 0);
        caixa.isTrigger = gatilho;
    }

    static TileBase Tile(string nome)
    {
        return new TileBase { name = nome };
    }

    /// <summary>
    /// The fill is end-exclusive: width 24 and height 10 from (0, 0) fill x 0 to 23 and y 0 to 9,
    /// which is 240 cells. Tilemap.BoxFill, by contrast, includes both ends.
    /// </summary>
    static void Pintar(Tilemap tilemap, TileBase tile, int x0, int y0, int largura, int altura)
    {
        for (int x = x0; x < x0 + largura; x++)
            for (int y = y0; y < y0 + altura; y++)
                tilemap.SetTile(new Vector3Int(x, y, 0), tile);
    }

    /// <summary>
    /// Sets a field as the inspector does, private [SerializeField] ones too.
    /// </summary>
    static void Campo(object alvo, string nome, object valor)
    {
        // GetField gives null for a name it cannot find, so the call then throws a
        // NullReferenceException. SetValue throws an ArgumentException for a value of the wrong
        // type. Private fields declared on a base class are not found this way.
        alvo.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(alvo, valor);
    }
    #endregion
}
