/*
 * Each frame, snaps its object to the grid cell under the mouse, plus an offset.
 */
using UnityEngine;

public class ObjectDrag : MonoBehaviour
{
    Vector3 offset;
    void Update()
    {
        
        Vector3 v = BuildingSystem.GetMouseWorldPosition() + offset;
        transform.position = BuildingSystem.current.SnapCoordinateToGrid(v);
    }
}
