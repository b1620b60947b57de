/*
 * Moves a camera rig. This transform pans and turns over the ground, while the child
 * cameraTransform's local position acts as zoom. Input only changes the targets novaPosicao,
 * novaRotacao and novoZoom, and MovimentoInput eases the real transforms toward them each frame.
 * While seguirTransform is set, the rig snaps to it and reads no other input; Space clears it.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    #region Private refs
    public static CameraController instace;

    public Transform seguirTransform;
    public Transform cameraTransform;
    #endregion

    #region Settings
    public float normalVelocidade;
    public float rapidaVelocidade;
    public float movimentoVelocidade;
    public float movimentoTempo;
    /// <summary>
    /// Degrees added to the rotation target per frame while Q or E is held.
    /// </summary>
    public float rotacaoValor;
    /// <summary>
    /// Offset added to the zoom target per scroll unit, or per frame while R or F is held.
    /// </summary>
    public Vector3 zoomValor;
    #endregion

    #region Transform Targets
    public Vector3 novaPosicao;
    public Quaternion novaRotacao;
    public Vector3 novoZoom;
    #endregion

    #region Touch target
    public Vector3 pegarPosicaoInicial;
    public Vector3 pegarPosicaoAtual;
    public Vector3 rotacaoPosicaoInicial;
    public Vector3 rotacaoPosicaoAtual;
    #endregion

    private void Start()
    {
        instace = this;
        // Targets start at the current pose so the first frames don't jump.
        novaPosicao = transform.position;
        novaRotacao = transform.rotation;
        novoZoom = cameraTransform.localPosition;
    }
    void Update()
    {
        if(seguirTransform != null)
        {
            transform.position = seguirTransform.position;
            novaPosicao = seguirTransform.position;
        }
        else
        {
            // The easing lives in MovimentoInput, so rotation and zoom stop easing while
            // following.
            MouseInput();
            MovimentoInput();
        }

        if(Input.GetKeyDown(KeyCode.Space))
        {
            seguirTransform = null;
        }
    }

    private void MouseInput()
    {
        if (Input.mouseScrollDelta.y != 0)
        {
            novoZoom += Input.mouseScrollDelta.y * zoomValor;
        }

        if (Input.GetMouseButtonDown(1))
        {
            // A horizontal plane at height 0: drag points are taken on it, not on colliders.
            Plane plane = new Plane(Vector3.up, Vector3.zero);
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if(plane.Raycast(ray, out float entry))
            {
                pegarPosicaoInicial = ray.GetPoint(entry);
            }
        }
        if (Input.GetMouseButton(1)) //Pega a distancia da posição inicial e a posição atual e representa o delta
        {
            Plane plane = new Plane(Vector3.up, Vector3.zero);
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (plane.Raycast(ray, out float entry))
            {
                pegarPosicaoAtual = ray.GetPoint(entry);

                // Keeps the ground point grabbed at the start under the cursor. If it was grabbed
                // at (5,0,5) and the cursor now points at (6,0,5), the target moves 1 unit toward
                // −x.
                novaPosicao = transform.position + pegarPosicaoInicial - pegarPosicaoAtual;
            }
        }

        if (Input.GetMouseButtonDown(2))
        {
            rotacaoPosicaoInicial = Input.mousePosition;
        }
        if (Input.GetMouseButton(2))
        {
            rotacaoPosicaoAtual = Input.mousePosition;

            Vector3 difference = rotacaoPosicaoInicial - rotacaoPosicaoAtual;
            // Resetting the start each frame makes the turn follow only the latest mouse movement.
            rotacaoPosicaoInicial = rotacaoPosicaoAtual;

            // Five pixels per degree: dragging 10 pixels right gives a difference.x of −10 and
            // turns the target by 2 degrees.
            novaRotacao *= Quaternion.Euler(Vector3.up * (-difference.x / 5f));

        }
    }
    private void MovimentoInput()
    {
        if(Input.GetKey(KeyCode.LeftShift))
        {
            movimentoVelocidade = rapidaVelocidade;
        }
        else
        {
            movimentoVelocidade = normalVelocidade;
        }

        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            novaPosicao += transform.forward * movimentoVelocidade;
        }
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            novaPosicao += transform.forward * -movimentoVelocidade;
        }
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            novaPosicao += transform.right * movimentoVelocidade;
        }
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            novaPosicao += transform.right * -movimentoVelocidade;
        }

        if (Input.GetKey(KeyCode.Q))
        {
            novaRotacao *= Quaternion.Euler(Vector3.up * rotacaoValor);
        }
        if (Input.GetKey(KeyCode.E))
        {
            novaRotacao *= Quaternion.Euler(Vector3.up * -rotacaoValor);
        }

        if (Input.GetKey(KeyCode.R))
        {
            novoZoom += zoomValor;
        }
        if (Input.GetKey(KeyCode.F))
        {
            novoZoom -= zoomValor;
        }

        // Unscaled time keeps the camera easing while the game's time scale is 0. With
        // movimentoTempo 5 at 60 frames per second, each frame covers about one twelfth of the
        // remaining gap.
        transform.position = Vector3.Lerp(transform.position, novaPosicao, Time.unscaledDeltaTime * movimentoTempo);
        transform.rotation = Quaternion.Lerp(transform.rotation, novaRotacao, Time.unscaledDeltaTime * movimentoTempo);
        cameraTransform.localPosition = Vector3.Lerp(cameraTransform.localPosition, novoZoom, Time.unscaledDeltaTime * movimentoTempo);
    }
}
