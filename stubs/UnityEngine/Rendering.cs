// Stand-ins for the engine's rendering types. Nothing is drawn: they hold the state that the game
// sets (materials, colours, sprites, lights, cameras, particle systems) so that it can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<int, Color> _colors = new Dictionary<int, Color>();

        public Material()
        {
        }

        public Material(Material source)
        {
            foreach (KeyValuePair<int, Color> pair in source._colors) { _colors[pair.Key] = pair.Value; }
        }

        public Color color
        {
            get { return GetColor(Shader.PropertyToID("_Color")); }
            set { SetColor(Shader.PropertyToID("_Color"), value); }
        }

        public Color GetColor(int nameID)
        {
            return _colors.TryGetValue(nameID, out Color c) ? c : Color.white;
        }

        public void SetColor(int nameID, Color value)
        {
            _colors[nameID] = value;
        }
    }

    public static class Shader
    {
        public static int PropertyToID(string name)
        {
            return Animator.StringToHash(name);
        }
    }

    public static class QualitySettings
    {
        public static int antiAliasing;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();
        private Material _material;
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";

        /// <summary>
        /// The renderer's own copy of its material, made on first use.
        /// </summary>
        public Material material
        {
            get
            {
                // The copy is never written back to sharedMaterial here, so sharedMaterial keeps
                // returning the original; in Unity, once material makes its copy, sharedMaterial
                // returns that copy too.
                if (_material == null) { _material = new Material(sharedMaterial); }
                return _material;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
    }

    public class Projector : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// An orthographic camera, looking along its forward axis.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.tag == "MainCamera") { return c; }
                }
                return null;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(local.x / (2f * orthographicSize * aspect) + 0.5f, local.y / (2f * orthographicSize) + 0.5f, local.z);
        }
    }

    public static class Gizmos
    {
        public static Color color;

        /// <summary>
        /// Both calls draw nothing in this stub; in Unity they draw in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
