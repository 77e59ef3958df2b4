// Stand-in for the Unity engine's assets and cameras. There is no renderer: an asset is a blank
// placeholder that carries its name and size, and a camera keeps its settings.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
            instance.name = type.Name;
            PlayerLoop.Send(instance, "Awake");
            PlayerLoop.Send(instance, "OnEnable");
            return instance;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public static Texture2D whiteTexture => new Texture2D(4, 4) { name = "white" };
        public static Texture2D blackTexture => new Texture2D(4, 4) { name = "black" };
        public static Texture2D redTexture => new Texture2D(4, 4) { name = "red" };

        public bool LoadImage(byte[] data) => LoadImage(data, false);

        /// <summary>Takes the size from a PNG header; the pixels are not decoded.</summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            // Only a PNG header is recognised, so JPG data returns false in this stub, while
            // Unity's LoadImage accepts both PNG and JPG.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
            {
                return false;
            }
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }

        private Color[] _pixels;

        /// <summary>Pixels are kept once one is set; until then each reads clear.</summary>
        public void SetPixel(int x, int y, Color color)
        {
            _pixels ??= new Color[width * height];
            _pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y) => _pixels?[y * width + x] ?? Color.clear;

        public Color[] GetPixels() => _pixels?.Clone() as Color[] ?? new Color[width * height];

        public void SetPixels(Color[] colors) => _pixels = (Color[])colors.Clone();

        public void Apply() { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect, name = texture?.name };

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            Create(texture, rect, pivot);
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) => this.shader = shader;

        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            name = source.name;
        }

        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Font : Object { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Any camera found qualifies here, while Unity's Camera.main returns the first enabled
        /// camera tagged "MainCamera".
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();

        public Color backgroundColor { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float aspect => (float)Screen.width / Screen.height;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;

        /// <summary>
        /// This stub returns the point unchanged, where Unity projects it through the camera's view
        /// and projection into pixel coordinates.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => position;

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;

        /// <summary>Screen and world points are the same here, so the ray runs along the view.</summary>
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(new Vector3(position.x, position.y, transform.position.z), transform.forward);
    }
}
