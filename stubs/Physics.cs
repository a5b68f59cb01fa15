// Stand-in for the Unity engine API: physics and rendering components. Nothing is simulated or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionZ = 8,
        FreezeRotation = 112
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag, angularDrag, mass = 1;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public Vector3 position => transform.position;

        /// <summary>
        /// Does nothing in this stub, unlike Unity, where it wakes a sleeping body.
        /// </summary>
        public void WakeUp()
        {
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class ConstantForce : Component
    {
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class Renderer : Component
    {
        Material _material;

        // Assigning gives the renderer its own copy.
        public Material material
        {
            get => _material;
            set => _material = new Material(value);
        }
    }

    public class Material : Object
    {
        public Color color;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public static class SystemInfo
    {
        // No graphics device here.
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.Null;
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        Null
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class InputField : Component
    {
        public string text;
    }
}
