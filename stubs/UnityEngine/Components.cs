// Stand-in for Unity's built-in components and physics (UnityEngine): they keep the state the
// game's scripts set and read; box triggers are found by the engine stand-in (Engine.cs).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        // The world box that holds the turned box: its centre and half extents.
        internal void WorldBox(out Vector3 center, out Vector3 extents)
        {
            center = transform.position;
            Quaternion r = transform.rotation;
            Vector3 ax = r * Vector3.right, ay = r * Vector3.up, az = r * Vector3.forward;
            float hx = size.x / 2, hy = size.y / 2, hz = size.z / 2;
            extents = new Vector3(
                System.Math.Abs(ax.x) * hx + System.Math.Abs(ay.x) * hy + System.Math.Abs(az.x) * hz,
                System.Math.Abs(ax.y) * hx + System.Math.Abs(ay.y) * hy + System.Math.Abs(az.y) * hz,
                System.Math.Abs(ax.z) * hx + System.Math.Abs(ay.z) * hy + System.Math.Abs(az.z) * hz);
        }
    }

    public class Collision { }

    public static class Physics
    {
        internal static readonly bool[,] ignored = new bool[32, 32];

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            ignored[layer1, layer2] = ignore;
            ignored[layer2, layer1] = ignore;
        }
    }

    public class Rigidbody : Component { }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }
}
