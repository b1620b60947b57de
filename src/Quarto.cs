/*
 * Room component that declares three private integer levels and has empty Start and Update
 * methods.
 */
using UnityEngine;

public class Quarto : MonoBehaviour
{
    private int nivelLimpeza;
    private int nivelBeleza;
    private int nivelLuxuria;
    void Start()
    {
        
    }

    
    void Update()
    {
       
    }
}
