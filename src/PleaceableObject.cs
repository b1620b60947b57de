using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>
/// A piece of furniture on the grid. Size is the block of cells it covers from its start cell,
/// towards +x and +z. BuildingSystem fills nameObject and tileObject when it checks the piece.
/// </summary>
public class PleaceableObject : MonoBehaviour
{
    public Vector3Int Size = new Vector3Int(1, 1, 1);
    public bool Placed;
    public int price;
    public string nameObject;
    public TileBase tileObject;

    /// <summary>
    /// World point of the first cell the piece covers.
    /// </summary>
    public Vector3 GetStartPosition()
    {
        return transform.position;
    }

    /// <summary>
    /// Turns the piece 90 degrees about y; its footprint turns with it.
    /// </summary>
    public void Rotate()
    {
        transform.rotation *= Quaternion.Euler(Vector3.up * 90);
        Size = new Vector3Int(Size.y, Size.x, 1);
    }

    /// <summary>
    /// Stops the piece following the mouse, so RayCastEditor can lift it again.
    /// </summary>
    public void Place()
    {
        Placed = true;
        Destroy(GetComponent<ObjectDrag>());
    }
}
