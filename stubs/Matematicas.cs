// Stand-in for Unity's math and geometry types (Vector3, Quaternion, Color, Mathf, Random, Ray, Plane,
// Bounds, Physics.Raycast, GeometryUtility): real math, in Unity's left-handed axes (x right, y up, z forward).
using System;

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

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        /// <summary>
        /// Vectors shorter than 1e-6 give zero here, while Unity's cutoff is 1e-5, so lengths
        /// between the two normalize here but give zero in Unity.
        /// </summary>
        public Vector3 normalized => magnitude > 1e-6f ? this / magnitude : zero;

        internal float this[int eje] => eje == 0 ? x : eje == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);

        public static Vector3 operator *(float k, Vector3 a) => a * k;

        public static Vector3 operator /(Vector3 a, float k) => new Vector3(a.x / k, a.y / k, a.z / k);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        // Turns the direction and eases the length, both by t.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float largoA = a.magnitude, largoB = b.magnitude;
            if (largoA < 1e-6f || largoB < 1e-6f)
                return a + (b - a) * t;
            Vector3 direccionA = a / largoA, direccionB = b / largoB;
            float angulo = MathF.Acos(Math.Clamp(Dot(direccionA, direccionB), -1f, 1f));
            Vector3 direccion = MathF.Sin(angulo) < 1e-4f
                ? direccionA + (direccionB - direccionA) * t
                : (MathF.Sin((1 - t) * angulo) * direccionA + MathF.Sin(t * angulo) * direccionB) / MathF.Sin(angulo);
            return direccion.normalized * (largoA + (largoB - largoA) * t);
        }
    }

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

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var eje = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2f * Vector3.Cross(eje, v);
            return v + q.w * t + Vector3.Cross(eje, t);
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        // Unity's order: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Giro(new Vector3(0, 1, 0), y) * Giro(new Vector3(1, 0, 0), x) * Giro(new Vector3(0, 0, 1), z);

        static Quaternion Giro(Vector3 eje, float grados)
        {
            float mitad = grados * MathF.PI / 360f;
            return new Quaternion(eje.x * MathF.Sin(mitad), eje.y * MathF.Sin(mitad), eje.z * MathF.Sin(mitad), MathF.Cos(mitad));
        }

        public static Quaternion LookRotation(Vector3 adelante, Vector3 arriba)
        {
            Vector3 f = adelante.normalized;
            if (f.magnitude == 0)
                return identity;
            Vector3 r = Vector3.Cross(arriba, f).normalized;
            if (r.magnitude == 0)
                r = new Vector3(1, 0, 0);
            Vector3 u = Vector3.Cross(f, r);
            // The rotation matrix has the columns r, u, f.
            float traza = r.x + u.y + f.z;
            if (traza > 0)
            {
                float s = MathF.Sqrt(traza + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = MathF.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = MathF.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float k = MathF.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / k, (f.y + u.z) / k, k / 4, (r.y - u.x) / k);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float coseno = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (coseno < 0)
            {
                coseno = -coseno;
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            }
            float pesoA = 1 - t, pesoB = t;
            if (coseno < 0.9995f)
            {
                float angulo = MathF.Acos(coseno);
                pesoA = MathF.Sin((1 - t) * angulo) / MathF.Sin(angulo);
                pesoB = MathF.Sin(t * angulo) / MathF.Sin(angulo);
            }
            var q = new Quaternion(pesoA * a.x + pesoB * b.x, pesoA * a.y + pesoB * b.y, pesoA * a.z + pesoB * b.z, pesoA * a.w + pesoB * b.w);
            float largo = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / largo, q.y / largo, q.z / largo, q.w / largo);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0, 1, 0, 1);

        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Random
    {
        static readonly System.Random azar = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int minimo, int maximo) => azar.Next(minimo, maximo);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>Points with Dot(normal, p) + distance at or above 0 are on the inner side.</summary>
    public struct Plane
    {
        public Vector3 normal;
        public float distance;

        internal Plane(Vector3 normal, Vector3 punto)
        {
            this.normal = normal.normalized;
            distance = -Vector3.Dot(this.normal, punto);
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 extents => size * 0.5f;

        public Vector3 min => center - extents;

        public Vector3 max => center + extents;

        internal bool Solapa(Bounds otra) =>
            min.x <= otra.max.x && otra.min.x <= max.x && min.y <= otra.max.y && otra.min.y <= max.y && min.z <= otra.max.z && otra.min.z <= max.z;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box that the ray enters within the distance; a box it starts in is not hit.</summary>
        public static bool Raycast(Ray rayo, out RaycastHit golpe, float distancia)
        {
            golpe = default;
            foreach (Collider caja in Object.FindObjectsOfType<Collider>())
            {
                // Each collider is tested only as its bounds, with no layer mask, so a rotated box
                // is hit as if upright. Unity casts against the collider's real shape.
                if (caja.enabled && Entrada(rayo, caja.bounds, out float t) && t <= distancia)
                {
                    distancia = t;
                    golpe.transform = caja.transform;
                }
            }
            return golpe.transform is not null;
        }

        static bool Entrada(Ray rayo, Bounds caja, out float entrada)
        {
            float salida = float.PositiveInfinity;
            entrada = float.NegativeInfinity;
            for (int eje = 0; eje < 3; eje++)
            {
                float origen = rayo.origin[eje], direccion = rayo.direction[eje];
                if (MathF.Abs(direccion) < 1e-8f)
                {
                    if (origen < caja.min[eje] || origen > caja.max[eje])
                        return false;
                    continue;
                }
                float t1 = (caja.min[eje] - origen) / direccion, t2 = (caja.max[eje] - origen) / direccion;
                entrada = MathF.Max(entrada, MathF.Min(t1, t2));
                salida = MathF.Min(salida, MathF.Max(t1, t2));
            }
            return entrada > 0 && entrada <= salida;
        }
    }

    public static class GeometryUtility
    {
        /// <summary>Left, right, bottom, top, near and far, normals pointing inward.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camara)
        {
            Vector3 p = camara.transform.position;
            Quaternion giro = camara.transform.rotation;
            Vector3 f = giro * new Vector3(0, 0, 1), u = giro * Vector3.up, d = giro * new Vector3(1, 0, 0);
            float vertical = MathF.Tan(camara.fieldOfView * MathF.PI / 360f), horizontal = vertical * camara.aspect;
            return new[]
            {
                new Plane(Vector3.Cross(u, f - d * horizontal), p),
                new Plane(Vector3.Cross(f + d * horizontal, u), p),
                new Plane(Vector3.Cross(f - u * vertical, d), p),
                new Plane(Vector3.Cross(d, f + u * vertical), p),
                new Plane(f, p + f * camara.nearClipPlane),
                new Plane(f * -1, p + f * camara.farClipPlane),
            };
        }

        /// <summary>False when the box lies wholly outside one plane.</summary>
        public static bool TestPlanesAABB(Plane[] planos, Bounds caja)
        {
            foreach (Plane plano in planos)
            {
                Vector3 n = plano.normal, e = caja.extents;
                var vertice = caja.center + new Vector3(n.x >= 0 ? e.x : -e.x, n.y >= 0 ? e.y : -e.y, n.z >= 0 ? e.z : -e.z);
                if (Vector3.Dot(n, vertice) + plano.distance < 0)
                    return false;
            }
            return true;
        }
    }
}
