// Stand-in for Unity (UnityEngine), not the engine: the built-in components the game calls. Nothing is
// rendered or heard; what would be played is kept to be read.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main => Engine.scene.Where(go => go.activeInHierarchy && go.tag == "MainCamera")
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// In this stub Render draws nothing, whereas Unity renders the camera's view into its
        /// target texture.
        /// </summary>
        public void Render() { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>The clips played as one-shots, in order.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        /// <summary>
        /// Here isPlaying never turns false on its own; in Unity it drops back when a non-looping
        /// clip reaches its end.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
    }

    public class Animation : Behaviour
    {
        string playing;

        public void CrossFade(string animation) => playing = animation;
        public void Stop() => playing = null;
        public bool IsPlaying(string name) => playing == name;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Behaviour { }

    public class Collision
    {
        /// <summary>The host's side: physics reports a hit by this collider at this speed.</summary>
        public Collision(Collider collider, Vector3 relativeVelocity)
        {
            this.collider = collider;
            this.relativeVelocity = relativeVelocity;
        }

        public Collider collider { get; }
        public Vector3 relativeVelocity { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public class Sprite : Object { }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class RenderTexture : Object
    {
        public static RenderTexture active;
        public readonly int width, height;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
    }

    public class Texture2D : Object
    {
        readonly int width, height;
        readonly TextureFormat format;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        /// <summary>Nothing is rendered, so the pixels read from the active render texture stay blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        /// <summary>A PNG of the texture's blank pixels.</summary>
        public byte[] EncodeToPNG()
        {
            int channels = format == TextureFormat.RGBA32 ? 4 : 3;
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + width * channels];
                for (int y = 0; y < height; y++) z.Write(row);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new List<byte>();
            header.AddRange(BigEndian((uint)width));
            header.AddRange(BigEndian((uint)height));
            header.AddRange(new byte[] { 8, (byte)(channels == 4 ? 6 : 2), 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            png.Write(BigEndian((uint)data.Length));
            var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            png.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (var b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            png.Write(BigEndian(~crc));
        }

        static byte[] BigEndian(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float _fillAmount = 1;

        public Sprite sprite;
        public float fillAmount { get => _fillAmount; set => _fillAmount = Math.Clamp(value, 0f, 1f); }
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
