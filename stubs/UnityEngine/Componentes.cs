// Stand-in for the Unity engine: camera, colliders and ray casts, grid and plain holder components.
using System;

namespace UnityEngine
{
    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    /// <summary>
    /// Nothing is drawn; each renderer has a material of its own, as Unity's material gives.
    /// </summary>
    public class Renderer : Component
    {
        Material proprio;

        public Material material => proprio ??= new Material();
    }

    public class Rigidbody : Component
    {
    }

    public class Animator : Component
    {
    }

    /// <summary>
    /// An orthographic camera over a screen of Motor.LarguraTela by Motor.AlturaTela pixels.
    /// </summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// The first active camera of the scene tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Motor.Objetos())
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && go.tag == "MainCamera" && go.activeInHierarchy)
                        return c;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float escala = orthographicSize / (Motor.AlturaTela / 2f);
            Vector3 origem = transform.position
                + transform.right * ((pos.x - Motor.LarguraTela / 2f) * escala)
                + transform.up * ((pos.y - Motor.AlturaTela / 2f) * escala);
            return new Ray(origem, transform.forward);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// An axis-aligned box around the object's position; rotation and scale are not applied.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 Minimo => transform.position + center - size * 0.5f;
        internal Vector3 Maximo => transform.position + center + size * 0.5f;

        internal bool Sobrepoe(BoxCollider outro)
        {
            Vector3 a = Minimo, b = Maximo, c = outro.Minimo, d = outro.Maximo;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }

        /// <summary>
        /// Distance along the ray to where it enters the box, or -1 when it misses.
        /// </summary>
        internal float Cruzar(Ray ray)
        {
            float perto = 0f, longe = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origem[i], d = ray.direcao[i];
                if (MathF.Abs(d) < 1e-6f)
                {
                    if (o < Minimo[i] || o > Maximo[i])
                        return -1;
                    continue;
                }
                float t1 = (Minimo[i] - o) / d, t2 = (Maximo[i] - o) / d;
                perto = MathF.Max(perto, MathF.Min(t1, t2));
                longe = MathF.Min(longe, MathF.Max(t1, t2));
            }
            return perto <= longe ? perto : -1;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active box the ray meets, triggers too; of two at the same distance, the
        /// later one in the scene.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float melhor = float.MaxValue;
            foreach (GameObject go in Motor.Objetos())
            {
                BoxCollider caixa = go.GetComponent<BoxCollider>();
                if (caixa == null || !go.activeInHierarchy)
                    continue;
                float d = caixa.Cruzar(ray);
                if (d >= 0 && d <= melhor)
                {
                    melhor = d;
                    hitInfo = new RaycastHit { point = ray.GetPoint(d), collider = caixa };
                }
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>
    /// A grid of one-unit cells lying on the ground: cell x and y cover world x and z from the
    /// object's position.
    /// </summary>
    public class Grid : Component
    {
        public Vector3Int WorldToCell(Vector3 worldPosition)
        {
            Vector3 p = worldPosition - transform.position;
            return new Vector3Int((int)MathF.Floor(p.x), (int)MathF.Floor(p.z), 0);
        }

        public Vector3 GetCellCenterWorld(Vector3Int position)
        {
            return transform.position + new Vector3(position.x + 0.5f, 0, position.y + 0.5f);
        }
    }
}
