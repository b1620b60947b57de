/*
 * Places furniture on a tilemap grid. ConstruirMovel looks up a Moveis asset by name and spawns
 * its prefab with ObjectDrag, so it follows the mouse. Update then rotates it on right click; on
 * left click it buys and places it when CanBePlaced accepts the footprint, or destroys it when
 * not. Occupied cells are painted with redTemp_Tile, which CanBePlaced treats as blocked.
 * RemoveArea repaints them with the room or hall tile recorded on the object, and room membership
 * is kept by name in Quartos, coded 1 to 4 for rooms and -1 for the hall.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class BuildingSystem : MonoBehaviour
{
    public static BuildingSystem current;
    /// <summary>
    /// Name of the piece being built or moved; CanBePlaced records this name in the room lists, not
    /// the object's own name.
    /// </summary>
    public string nomeMovelTemp;
    public int valorTemp;
    public Grid gridLayout;
    /// <summary>
    /// Grid component read from gridLayout's object, used to find cell centers.
    /// </summary>
    private Grid grid;

    [SerializeField] private Tilemap main_TileMap;

    [Header("Tiles")]
    [SerializeField] private TileBase red_Tile;
    [SerializeField] private TileBase redTemp_Tile;
    [SerializeField] private TileBase blue_Tile;
    [SerializeField] private TileBase room1_Tile;
    [SerializeField] private TileBase room2_Tile;
    [SerializeField] private TileBase room3_Tile;
    [SerializeField] private TileBase room4_Tile;
    [SerializeField] private TileBase hall_Tile;

    public GameObject prefab1_Object;
    public GameObject camaSolteiro_GameObject;
    public PleaceableObject objectToPlace;
    public List<Moveis> moveis_List = new List<Moveis>();

    public bool IsBuilding;

    #region Unity Methods

    private void Awake()
    {
        current = this;
        grid = gridLayout.gameObject.GetComponent<Grid>();
    }

    private void Update()
    {
        // Nothing to do until a piece is being built or edited.
        if (!objectToPlace)
            return;


        if (Input.GetMouseButtonDown(1) && IsBuilding == true) // Rotaciona o objeto a ser colocado
        {
            objectToPlace.Rotate();
        }
        else if (Input.GetMouseButton(0) && IsBuilding == true && CanBePlaced(objectToPlace))
        {
            // Bed counts match on the stored name, so "CamaSolteiro" and "CamaCasal" must equal
            // the Moveis names exactly.
            if (nomeMovelTemp == "CamaSolteiro")
            {
                GameManager.instance.contCamasS++;
            }
            else if (nomeMovelTemp == "CamaCasal")
            {
                GameManager.instance.contCamasC++;
            }
            // The charge comes from GameManager.valorAtualMovel, not from the price stored on the
            // object, and money is only taken here, at placement.
            GameManager.instance.dinheiro -= GameManager.instance.valorAtualMovel;
            Hud.hudInstance.AtualizarDinheiro();
            objectToPlace.Place();
            // Marks the footprint from its start cell as taken, so later placements that overlap
            // it fail.
            Vector3Int start = gridLayout.WorldToCell(objectToPlace.GetStartPosition());
            TakeArea(start, objectToPlace.Size);
            IsBuilding = false;
            GameManager.instance.GridEditor();
        }
        else if (Input.GetMouseButton(0) && IsBuilding == true && CanBePlaced(objectToPlace) == false)
        {
            // Clicking on a blocked spot drops the piece instead of waiting for a valid one.
            Destroy(objectToPlace.gameObject);
            IsBuilding = false;
            GameManager.instance.GridEditor();
        }

        // No refund is needed here, since nothing is charged before placement.
        if (Input.GetKeyDown(KeyCode.Escape) && IsBuilding == true) // Cancela a construção
        {
            Destroy(objectToPlace.gameObject);
            IsBuilding = false;
        }
    }
    #endregion

    #region New Maths/Logic
    public void ConstruirMovel(string name)
    {
        // Set even when no asset matches; in that case nothing is spawned and IsBuilding keeps its
        // old value.
        nomeMovelTemp = name;
        foreach (Moveis move in moveis_List)
        {
            // Only the first asset with this name is used.
            if (move.nome_Movel == name)
            {
                InitizalizeWithiObject(move.movel_GameObject, move.valor_Movel);
                IsBuilding = true;
                return;
            }
        }
    }
    private void SalvarPrecoDoMovel(PleaceableObject po, int price)
    {
        po.price = price;
    }

    public static Vector3 GetMouseWorldPosition()
    {
        // Returns the world origin when the ray hits no collider, so a dragged piece then snaps to
        // the origin's cell.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
        {
            return hit.point;
        }
        else
        {
            return Vector3.zero;
        }
    }

    public Vector3 SnapCoordinateToGrid(Vector3 position)
    {
        // Any point inside a cell maps to that cell's center, so dragged pieces move in whole-cell
        // steps.
        Vector3Int cellPosition = gridLayout.WorldToCell(position);
        return grid.GetCellCenterWorld(cellPosition);
    }

    private static TileBase[] GetTilesBlock(BoundsInt area, Tilemap tilemap) // Capta o tile no lugar
    {
        // One slot per cell, in the order allPositionsWithin yields them; a 2×3×1 area gives 6
        // tiles, while a size with z of 0 gives an empty array.
        TileBase[] array = new TileBase[area.size.x * area.size.y * area.size.z];
        int counter = 0;

        foreach (var v in area.allPositionsWithin)
        {
            // Tiles are always read from layer z 0, whatever the area's z.
            Vector3Int pos = new Vector3Int(v.x, v.y, 0);
            array[counter] = tilemap.GetTile(pos);
            counter++;
        }

        return array;
    }
    #endregion

    #region Building Placement

    public void InitizalizeWithiObject(GameObject prefab, int price)
    {
        // Spawns at the center of the cell holding the world origin; ObjectDrag moves it under the
        // mouse from then on.
        Vector3 position = SnapCoordinateToGrid(Vector3.zero);
        GameObject obj = Instantiate(prefab, position, Quaternion.identity);    
        objectToPlace = obj.GetComponent<PleaceableObject>();
        obj.AddComponent<ObjectDrag>();
        // The stored price is what RayCastEditor refunds if the piece is later discarded.
        SalvarPrecoDoMovel(objectToPlace, price);
    }


    public bool CanBePlaced(PleaceableObject pleacebleObject)
    {
        Vector3Int posVector = gridLayout.WorldToCell(pleacebleObject.GetStartPosition());
        BoundsInt area = new BoundsInt
        {
            position = posVector,
            size = pleacebleObject.Size
        };

        TileBase[] baseArray = GetTilesBlock(area, main_TileMap);

        // A single red cell blocks the whole footprint.
        foreach (var tile in baseArray)
        {
            if (tile == red_Tile || tile == redTemp_Tile)
            {
              
                return false;
            }
        }
        // The first room or hall tile in the block decides which list gets the name and which tile
        // RemoveArea later restores; if none is found, tileObject keeps its old value.
        foreach (var tile in baseArray)
        {
            if (tile == room1_Tile)
            {
                // An entry is added on every call that gets this far, while Quartos.RemoveObject
                // takes entries away one at a time.
                Quartos.current.objectsInRoom1.Add(nomeMovelTemp);
                objectToPlace.tileObject = room1_Tile;
                break;
            }
            if (tile == room2_Tile)
            {
                Quartos.current.objectsInRoom2.Add(nomeMovelTemp);
                objectToPlace.tileObject = room2_Tile;
                break;
            }
            if (tile == room3_Tile)
            {
                Quartos.current.objectsInRoom3.Add(nomeMovelTemp);
                objectToPlace.tileObject = room3_Tile;
                break;
            }
            if (tile == room4_Tile)
            {
                Quartos.current.objectsInRoom4.Add(nomeMovelTemp);
                objectToPlace.tileObject = room4_Tile;
                break;
            }
            if (tile == hall_Tile)
            {
                Quartos.current.objectsInHall.Add(nomeMovelTemp);
                objectToPlace.tileObject = hall_Tile;
                break;
            }

        }
        // Writes to objectToPlace, not to the argument, so callers must set objectToPlace to the
        // piece being checked.
        objectToPlace.nameObject = nomeMovelTemp;
        return true;

    }

    public void TakeArea(Vector3Int start, Vector3Int size)
    {
        // Fills the box from start to start plus size on the x and y axes with redTemp_Tile.
        main_TileMap.BoxFill(start,redTemp_Tile,start.x, start.y, start.x + size.x, start.y + size.y);
    }


    public void RemoveArea(PleaceableObject objectSelectionScript)
    {
        Vector3Int start = gridLayout.WorldToCell(objectSelectionScript.GetStartPosition());
        // Repaints with the tile recorded at placement, returning the cells to their room or hall.
        RemoveAreaFill(start, objectSelectionScript.Size, objectSelectionScript.tileObject);
    }
    public void RemoveAreaFill(Vector3Int start,Vector3Int size, TileBase tile)
    {
        main_TileMap.BoxFill(start, tile, start.x, start.y, start.x + size.x, start.y + size.y);
    }
    public void RemoveObjectNameFromList(PleaceableObject objectSelected)
    {
        // These codes match Quartos.RemoveObject, with 1 to 4 for rooms and -1 for the hall; a
        // tile that is neither removes nothing.
        if (objectSelected.tileObject == room1_Tile)
        {
            Quartos.current.RemoveObject(objectSelected.nameObject, 1);
        }
        else if (objectSelected.tileObject == room2_Tile)
        {
            Quartos.current.RemoveObject(objectSelected.nameObject, 2);
        }
        else if (objectSelected.tileObject == room3_Tile)
        {
            Quartos.current.RemoveObject(objectSelected.nameObject, 3);
        }
        else if (objectSelected.tileObject == room4_Tile)
        {
            Quartos.current.RemoveObject(objectSelected.nameObject, 4);
        }
        else if (objectSelected.tileObject == hall_Tile)
        {
            Quartos.current.RemoveObject(objectSelected.nameObject, -1);
        }
    }

    /// <summary>
    /// Uses the same codes as RemoveObjectNameFromList, plus 0 for a tile that is neither room nor
    /// hall, which Quartos.RemoveObject ignores.
    /// </summary>
    public int VerificarQuarto(PleaceableObject PO)
    {
        if (PO.tileObject == room1_Tile)
        {
            return 1;
        }
        else if (PO.tileObject == room2_Tile)
        {
            return 2;
        }
        else if (PO.tileObject == room3_Tile)
        {
            return 3;
        }
        else if (PO.tileObject == room4_Tile)
        {
            return 4;
        }
        else if(PO.tileObject == hall_Tile)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
    #endregion

}
