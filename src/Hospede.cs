/*
 * Gives a guest random clothing colours on start: the shirt and the trousers each get a fully
 * saturated colour of any hue, with brightness between 0.5 and 1, and the Rigidbody is cached from
 * the same object.
 */
using UnityEngine;

public class Hospede : MonoBehaviour
{
    private int sexo;
    private int nivelHigiene;
    private int nivelGenerozidade;

    [SerializeField]
    private int velocidade;

    private Rigidbody rb_Rigidbody;

    [SerializeField]
    private GameObject balcaoPotno_GameObject;

    private string nome;

    public Renderer blusaCor;
    public Renderer calcaCor;

    void Start()
    {
        rb_Rigidbody = GetComponent<Rigidbody>();

        blusaCor.material.color = Random.ColorHSV(0f, 1f, 1f, 1f, 0.5f, 1f);
        calcaCor.material.color = Random.ColorHSV(0f, 1f, 1f, 1f, 0.5f, 1f);
    }

    
    void Update()
    {
       
    }

   
}
