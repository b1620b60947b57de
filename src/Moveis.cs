/*
 * Furniture asset holding a prefab, lookup name, price and beauty level, created from the asset
 * menu.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "MoveisData", menuName = "ScriptableObjects/Movel", order = 1)]
public class Moveis : ScriptableObject
{
  
    public GameObject movel_GameObject;
    public string nome_Movel;
    public int valor_Movel;
    public int nivel_Beleza;
}
