// Stand-in for Unity's rendering components and assets (Renderer, MeshFilter, Mesh, Material, Shader, textures, Sprite, TextMesh, Graphics, Animator, ParticleSystem, GUI): no drawing, they keep what is set; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        /// <summary>
        /// Any name yields a shader here, made on first use and reused after that. Unity's
        /// Shader.Find returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => found.TryGetValue(name, out var s) ? s : found[name] = new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        internal Renderer instanceOf; // the renderer whose `material` made this copy
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : "Material"; }
        public Material(Material source) { shader = source.shader; name = source.name; props = new Dictionary<string, object>(source.props); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        /// <summary>
        /// In this stub, _Color counts as present on every material, and other names only once they
        /// have been set. Unity answers from the shader's declared properties.
        /// </summary>
        public bool HasProperty(string name) => name == "_Color" || props.ContainsKey(name);
        public void SetColor(string name, Color value) => props[name] = value;
        public Color GetColor(string name) => props.TryGetValue(name, out var v) ? (Color)v : Color.white;
        public void SetFloat(string name, float value) => props[name] = value;
        public float GetFloat(string name) => props.TryGetValue(name, out var v) ? (float)v : 0f;
        public void SetTexture(string name, Texture value) => props[name] = value;
        public Texture GetTexture(string name) => props.TryGetValue(name, out var v) ? (Texture)v : null;
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        public Material sharedMaterial { get => mat; set => mat = value; }
        // Like Unity, the first read gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (mat == null || mat.instanceOf != this) mat = new Material(mat ?? new Material((Shader)null)) { instanceOf = this };
                return mat;
            }
            set => mat = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Mesh : Object
    {
        Vector3[] verts = new Vector3[0], norms = new Vector3[0];
        Vector2[] uvs = new Vector2[0];
        int[] tris = new int[0];
        internal MeshFilter instanceOf;
        public Mesh() { }
        Mesh(Mesh m) { name = m.name + " Instance"; verts = m.verts; norms = m.norms; uvs = m.uvs; tris = m.tris; }
        internal Mesh Copy() => new Mesh(this);
        public int vertexCount => verts.Length;
        public Vector3[] vertices { get => (Vector3[])verts.Clone(); set => verts = (Vector3[])(value ?? new Vector3[0]).Clone(); }
        public Vector3[] normals { get => (Vector3[])norms.Clone(); set => norms = (Vector3[])(value ?? new Vector3[0]).Clone(); }
        public Vector2[] uv
        {
            get => (Vector2[])uvs.Clone();
            set
            {
                if (value != null && value.Length != 0 && value.Length != verts.Length) { Debug.LogError("Mesh.uv is out of bounds. The supplied array needs to be the same size as the Mesh.vertices array."); return; }
                uvs = (Vector2[])(value ?? new Vector2[0]).Clone();
            }
        }
        public int[] triangles
        {
            get => (int[])tris.Clone();
            set
            {
                value = value ?? new int[0];
                if (value.Length % 3 != 0) { Debug.LogError("Failed setting triangles. The number of supplied triangle indices must be a multiple of 3."); return; }
                foreach (int i in value) if (i < 0 || i >= verts.Length) { Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices."); return; }
                tris = (int[])value.Clone();
            }
        }
        public void Clear() { verts = norms = new Vector3[0]; uvs = new Vector2[0]; tris = new int[0]; }
        /// <summary>
        /// Does nothing here, and the mesh keeps no tangents. Unity computes them from the normals
        /// and uv.
        /// </summary>
        public void RecalculateTangents() { }
        public void RecalculateNormals()
        {
            var n = new Vector3[verts.Length];
            for (int t = 0; t + 2 < tris.Length; t += 3)
            {
                Vector3 a = verts[tris[t]], b = verts[tris[t + 1]], c = verts[tris[t + 2]];
                var f = Vector3.Cross(b - a, c - a);
                n[tris[t]] += f; n[tris[t + 1]] += f; n[tris[t + 2]] += f;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            norms = n;
        }
    }

    public class MeshFilter : Component
    {
        Mesh m;
        public Mesh sharedMesh { get => m; set => m = value; }
        // Like Unity, the first read gives this filter its own copy of the shared mesh.
        public Mesh mesh
        {
            get
            {
                if (m == null) m = new Mesh { instanceOf = this };
                else if (m.instanceOf != this) { m = m.Copy(); m.instanceOf = this; }
                return m;
            }
            set => m = value;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        public TextureFormat format = TextureFormat.RGBA32;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { format = textureFormat; }
        /// <summary>
        /// ReadPixels and Apply do nothing in this stub, so a texture filled from the screen, such
        /// as the game-over screenshot, stays empty. Unity copies the pixels from the active render
        /// target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) { }
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }

        // Takes the size from a PNG header; other data is refused, as Unity does with data it cannot decode.
        public bool LoadImage(byte[] data)
        {
            // Only PNG is recognised here, whereas Unity's LoadImage also decodes JPG.
            if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P' || data[2] != (byte)'N' || data[3] != (byte)'G') return false;
            width = BE(data, 16); height = BE(data, 20);
            return true;
        }
        static int BE(byte[] d, int o) => d[o] << 24 | d[o + 1] << 16 | d[o + 2] << 8 | d[o + 3];

        // A real PNG of this size; the pixels are blank (black), since nothing is drawn.
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + width * 3];
                for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var ihdr = new byte[13];
            // The PNG is always 8-bit RGB, whatever the format field says. Unity keeps an alpha
            // channel for formats that have one.
            Put(ihdr, 0, width); Put(ihdr, 4, height); ihdr[8] = 8; ihdr[9] = 2;
            Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", raw.ToArray()); Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void Put(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            Put(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head); s.Write(data);
            uint c = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                c ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            var crc = new byte[4]; Put(crc, 0, (int)~c); s.Write(crc);
        }
    }

    public enum RenderTextureFormat { ARGB32 = 0, Default = 7 }

    public class RenderTexture : Texture
    {
        public int depth;
        public RenderTextureFormat format = RenderTextureFormat.Default;
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        /// <summary>
        /// GetTemporary always builds a new texture and ReleaseTemporary does nothing. Unity hands
        /// out temporary textures from a pool and takes them back into it.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default) => new RenderTexture(width, height, depthBuffer) { format = format };
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public static class Graphics
    {
        public static int StandInBlits; // how many copies were asked for
        public static void Blit(Texture source, RenderTexture dest) => StandInBlits++;
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) => StandInBlits++;
    }

    public class Animator : Behaviour
    {
        class State { public readonly List<string> triggers = new List<string>(); public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>(); public string played; }
        // Parameters belong to this animator only; a clone starts fresh, as from its controller.
        static readonly ConditionalWeakTable<Animator, State> states = new ConditionalWeakTable<Animator, State>();
        State S => states.GetOrCreateValue(this);
        public float speed = 1;
        public List<string> StandInTriggers => S.triggers; // every SetTrigger, in order
        public string StandInPlayed => S.played; // the last state given to Play
        public void SetTrigger(string name) => S.triggers.Add(name);
        public void SetBool(string name, bool value) => S.bools[name] = value;
        public bool GetBool(string name) => S.bools.TryGetValue(name, out var b) && b;
        public void Play(string stateName) => S.played = stateName;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class GUISkin : Object { }

    public static class GUI
    {
        static string click;
        // Stand-in only: the next GUI.Button drawn with this label reports one click.
        public static void ClickNext(string label) => click = label;
        public static bool Button(Rect position, string text)
        {
            if (click == null || click != text) return false;
            click = null;
            return true;
        }
    }
}
