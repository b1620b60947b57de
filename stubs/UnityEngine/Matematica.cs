// Stand-in for the Unity engine: vectors, rotations, rays, planes, colours and integer bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        /// <summary>
        /// t is clamped to 0..1.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).Tamanho;
        }

        internal float Tamanho => MathF.Sqrt(x * x + y * y + z * z);

        internal Vector3 Normalizado => this * (1f / Tamanho);

        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        internal float this[int i] => i == 0 ? x : i == 1 ? y : z;

        /// <summary>
        /// Prints up to two decimals and drops trailing zeros, as in (12.5, 0, 4.5). Unity instead
        /// formats each component with a fixed two decimals, as in (12.50, 0.00, 4.50).
        /// </summary>
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Vector3Int
    {
        public int x, y, z;

        public Vector3Int(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Euler angles are in degrees and applied as Unity does: z, then x, then y.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion Euler(Vector3 euler)
        {
            float r = MathF.PI / 360f;
            Quaternion qx = new Quaternion(MathF.Sin(euler.x * r), 0, 0, MathF.Cos(euler.x * r));
            Quaternion qy = new Quaternion(0, MathF.Sin(euler.y * r), 0, MathF.Cos(euler.y * r));
            Quaternion qz = new Quaternion(0, 0, MathF.Sin(euler.z * r), MathF.Cos(euler.z * r));
            return qy * qx * qz;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2f;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        /// <summary>
        /// Takes the shorter way round; t is clamped to 0..1 and the result normalized.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1f : 1f;
            Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t,
                a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
            float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        internal static Quaternion Inversa(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        /// <summary>
        /// Euler angles, each from 0 to 360.
        /// </summary>
        internal Vector3 Angulos()
        {
            float g = 180f / MathF.PI;
            float ax = MathF.Asin(Math.Clamp(-2f * (y * z - w * x), -1f, 1f));
            float ay = MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
            float az = MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
            return new Vector3(Grau(ax * g), Grau(ay * g), Grau(az * g));
        }

        static float Grau(float a) => (a % 360f + 360f) % 360f;

        /// <summary>
        /// The rotation whose forward is frente, keeping world up where it can.
        /// </summary>
        internal static Quaternion OlharPara(Vector3 frente)
        {
            Vector3 f = frente.Normalizado;
            Vector3 r = Vector3.Cross(Vector3.up, f);
            r = r.Tamanho < 1e-5f ? new Vector3(1, 0, 0) : r.Normalizado;
            Vector3 u = Vector3.Cross(f, r);
            float traco = r.x + u.y + f.z;
            if (traco > 0)
            {
                float s = MathF.Sqrt(traco + 1f) * 2f;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4f);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = MathF.Sqrt(1f + r.x - u.y - f.z) * 2f;
                return new Quaternion(s / 4f, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = MathF.Sqrt(1f + u.y - r.x - f.z) * 2f;
                return new Quaternion((u.x + r.y) / s, s / 4f, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float s2 = MathF.Sqrt(1f + f.z - r.x - u.y) * 2f;
            return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4f, (r.y - u.x) / s2);
        }
    }

    public struct Ray
    {
        internal Vector3 origem;
        internal Vector3 direcao;

        public Ray(Vector3 origin, Vector3 direction)
        {
            origem = origin;
            // A zero direction gives NaN components here, because Normalizado divides by a length
            // of zero. Unity's normalized turns a near-zero vector into a zero vector instead.
            direcao = direction.Normalizado;
        }

        public Vector3 GetPoint(float distance)
        {
            return origem + direcao * distance;
        }
    }

    public struct Plane
    {
        Vector3 normal;
        float distancia;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            // A zero normal gives NaN here for the same reason, whereas Unity's Normalize returns
            // a zero vector.
            normal = inNormal.Normalizado;
            distancia = -Vector3.Dot(normal, inPoint);
        }

        /// <summary>
        /// False when the ray runs parallel to the plane or points away from it.
        /// </summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float d = Vector3.Dot(ray.direcao, normal);
            if (MathF.Abs(d) < 1e-6f)
            {
                enter = 0;
                return false;
            }
            enter = -(Vector3.Dot(ray.origem, normal) + distancia) / d;
            return enter > 0;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct BoundsInt
    {
        public Vector3Int position;
        public Vector3Int size;

        /// <summary>
        /// x runs fastest, then y, then z.
        /// </summary>
        public IEnumerable<Vector3Int> allPositionsWithin
        {
            get
            {
                for (int z = position.z; z < position.z + size.z; z++)
                    for (int y = position.y; y < position.y + size.y; y++)
                        for (int x = position.x; x < position.x + size.x; x++)
                            yield return new Vector3Int(x, y, z);
            }
        }
    }
}
