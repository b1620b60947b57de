/*
 * Shop screen asset chained to next and previous screens, with three item images.
 */
using UnityEngine;
using UnityEngine.UI;



public class LojaSO : ScriptableObject
{
    public LojaSO seguinte;
    public LojaSO anterior;
    public GameObject lojaTela;
    public Image objeto1;
    public Image objeto2;
    public Image objeto3;
}
