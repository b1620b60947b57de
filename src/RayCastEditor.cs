/*
 * Lets the player pick up an already placed piece and move, rotate or discard it. When not
 * editing, a left click on a collider with selectableTag and no ObjectDrag lifts the piece: its
 * name leaves the room lists, its cells get their room tile back, ObjectDrag makes it follow the
 * mouse and isEditing turns on. While editing, a left click places the piece if CanBePlaced allows
 * and otherwise refunds and destroys it. A right click rotates it, and X discards it with a
 * refund.
 */
using UnityEngine;

public class RayCastEditor : MonoBehaviour
{
    [SerializeField] private string selectableTag = "Selectable";
    private Transform _selection;
    [SerializeField]
    private bool isEditing = false;

    private void Update()
    {

        if(isEditing == true)
        {
            
            if (Input.GetMouseButtonDown(0))
            {
              
                PleaceableObject pleaceableObjectScript = _selection.GetComponent<PleaceableObject>();
                // CanBePlaced writes room data to BuildingSystem's objectToPlace and reads
                // nomeMovelTemp, so both must point at this piece first.
                BuildingSystem.current.objectToPlace = pleaceableObjectScript;
                BuildingSystem.current.nomeMovelTemp = pleaceableObjectScript.nameObject;
                if (BuildingSystem.current.CanBePlaced(pleaceableObjectScript))
                {
                    pleaceableObjectScript.Place();
                    Vector3Int start = BuildingSystem.current.gridLayout.WorldToCell(pleaceableObjectScript.GetStartPosition());
                    BuildingSystem.current.TakeArea(start, pleaceableObjectScript.Size);
                    isEditing = false;
                    GameManager.instance.GridEditor();
                }
                else
                {
                    // The refund uses the price stored when the piece was first spawned.
                    DevolverDinheiro(pleaceableObjectScript);
                    Destroy(_selection.gameObject);
                    isEditing = false;
                    GameManager.instance.GridEditor();
                }
               
            }

            if (Input.GetMouseButtonDown(1))
            {
                PleaceableObject PO = _selection.GetComponent<PleaceableObject>();
                if (PO.Placed == false)
                {
                    PO.Rotate();
                }
            }

            if (Input.GetKeyDown(KeyCode.X))
            {
                PleaceableObject pleaceableObjectScript = _selection.GetComponent<PleaceableObject>();
                BuildingSystem.current.IsBuilding = false;
                // Destroy takes effect at the end of the frame, so the refund below can still read
                // the price.
                Destroy(pleaceableObjectScript.gameObject);
                isEditing = false;
                DevolverDinheiro(pleaceableObjectScript);
            }

            
        }

        if(isEditing == false)
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var raycastHit))
            {
                Transform objectHit = raycastHit.transform;

                if (objectHit.CompareTag(selectableTag))
                {
                    PleaceableObject pleaceableObjectScript = objectHit.GetComponent<PleaceableObject>();

                    if (Input.GetMouseButtonDown(0))
                    {
                        _selection = objectHit;
                        // A piece that already has ObjectDrag is skipped, including one still
                        // being dragged.
                        if (objectHit.gameObject.GetComponent<ObjectDrag>() == null)
                        {
                            int num = BuildingSystem.current.VerificarQuarto(pleaceableObjectScript);
                            Quartos.current.RemoveObject(pleaceableObjectScript.nameObject, num);
                            // Must run while tileObject still holds the placement tile, since that
                            // tile is what gets painted back.
                            BuildingSystem.current.RemoveArea(pleaceableObjectScript);
                            objectHit.gameObject.AddComponent<ObjectDrag>();
                            pleaceableObjectScript.Placed = false;
                            isEditing = true;
                          
                        }
                    }
                }
            }


        }
    }

    private void DevolverDinheiro(PleaceableObject po)
    {
        GameManager.instance.dinheiro += po.price;
        Hud.hudInstance.AtualizarDinheiro();
    }
}
