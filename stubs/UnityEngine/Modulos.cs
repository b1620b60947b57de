// Stand-in for the Unity engine: UI, TextMeshPro, navigation, tilemaps and scene loading.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
        public float maxValue = 1f;
    }

    public class Image : Component
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// No navigation mesh: the agent walks in a straight line to its destination at its speed, in
    /// scaled time, and stops there.
    /// </summary>
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        Vector3 destino;
        bool andando;

        public Vector3 destination
        {
            get => destino;
            set
            {
                destino = value;
                andando = true;
            }
        }

        internal void Andar(float dt)
        {
            if (!andando)
                return;
            Vector3 falta = destino - transform.position;
            float passo = speed * dt;
            if (falta.Tamanho <= passo)
            {
                transform.position = destino;
                andando = false;
            }
            else
            {
                transform.position = transform.position + falta.Normalizado * passo;
            }
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : ScriptableObject
    {
    }

    public class Tilemap : Component
    {
        readonly Dictionary<(int, int, int), TileBase> tiles = new Dictionary<(int, int, int), TileBase>();

        public TileBase GetTile(Vector3Int position)
        {
            return tiles.TryGetValue((position.x, position.y, position.z), out TileBase t) ? t : null;
        }

        public void SetTile(Vector3Int position, TileBase tile)
        {
            tiles[(position.x, position.y, position.z)] = tile;
        }

        /// <summary>
        /// Fills the cells from (startX, startY) to (endX, endY), both ends included, at the
        /// position's z.
        /// </summary>
        public void BoxFill(Vector3Int position, TileBase tile, int startX, int startY, int endX, int endY)
        {
            for (int x = startX; x <= endX; x++)
                for (int y = startY; y <= endY; y++)
                    SetTile(new Vector3Int(x, y, position.z), tile);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The scene is replaced at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Motor.cenaPedida = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Motor.cenaAtiva };
        }
    }
}
