// Stand-in for Unity's asset and rendering types: ScriptableObject, Sprite, Texture2D, Animator, Camera, LensFlare, attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }

    public class StateMachineBehaviour : ScriptableObject
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    /// <summary>
    /// Pixels in memory, four bytes each (RGBA). EncodeToJPG and LoadImage use a plain codec
    /// (width, height, then the pixels) that keeps the size and the pixels.
    /// </summary>
    public class Texture2D : Object
    {
        byte[] pixels;
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        /// <summary>
        /// The format and mipChain arguments are ignored, so every texture keeps four bytes a
        /// pixel, whereas Unity stores RGB24 as three bytes a pixel and builds mipmaps when
        /// mipChain is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
        {
        }

        /// <summary>
        /// The body is empty, whereas Unity's Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        public byte[] EncodeToJPG()
        {
            var data = new byte[8 + pixels.Length];
            BitConverter.GetBytes(width).CopyTo(data, 0);
            BitConverter.GetBytes(height).CopyTo(data, 4);
            pixels.CopyTo(data, 8);
            return data;
        }

        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 8)
            {
                return false;
            }
            int w = BitConverter.ToInt32(data, 0), h = BitConverter.ToInt32(data, 4);
            if (w < 0 || h < 0 || data.Length != 8 + (long)w * h * 4)
            {
                return false;
            }
            width = w;
            height = h;
            pixels = data[8..];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// The rect and pivot arguments are ignored, and the sprite covers the whole texture,
        /// whereas Unity cuts the sprite from rect and places its origin at pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.SceneObjects())
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled && go.activeInHierarchy && go.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    public class LensFlare : Behaviour
    {
        public float brightness = 1f;
        public float fadeSpeed = 3f;
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static void IsNotNull(object value)
        {
            if (value == null)
            {
                // This throws a plain Exception in every build, whereas Unity's assertion throws
                // an AssertionException and its calls are compiled out of builds without
                // UNITY_ASSERTIONS.
                throw new Exception("Assertion failed: value is null");
            }
        }
    }
}
