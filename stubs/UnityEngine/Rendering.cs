// A plain stand-in for the Unity engine, not the engine: there is no renderer. Camera, Light,
// Renderer, Material, Texture2D, GUI, particles, trails, gradients and curves hold the values the
// scripts set and read.
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
        /// <summary>The first active, enabled Camera.</summary>
        public static Camera main
        {
            get
            {
                // Unlike Unity, which returns the first enabled camera tagged MainCamera, this
                // stub checks no tag and returns the first enabled Camera that Host.InScene
                // yields.
                foreach (var g in Host.InScene())
                {
                    var c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public class Light : Behaviour
    {
        public float range { get; set; } = 10;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        public Material(Material source) { CopyPropertiesFromMaterial(source); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.black;
        public void SetColor(string name, Color value) => colors[name] = value;
        /// <summary>Interpolates every colour of the two materials.</summary>
        public void Lerp(Material start, Material end, float t)
        {
            var names = new HashSet<string>(start.colors.Keys);
            names.UnionWith(end.colors.Keys);
            foreach (var n in names) colors[n] = Color.Lerp(start.GetColor(n), end.GetColor(n), t);
        }
        public void CopyPropertiesFromMaterial(Material source)
        {
            colors.Clear();
            foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
        }
    }

    public class Texture2D : Object
    {
        readonly int width, height;
        readonly byte[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new byte[width * height * 4]; }
        /// <summary>Fills the texture with the main camera's background colour.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            // This stub ignores source, destX and destY and gives every pixel one colour, unlike
            // Unity, which copies that screen rectangle into the texture at that offset.
            Color c = Camera.main != null ? Camera.main.backgroundColor : Color.black;
            byte[] rgba = { (byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), (byte)(c.a * 255) };
            for (int i = 0; i < pixels.Length; i++) pixels[i] = rgba[i % 4];
        }
        /// <summary>
        /// Empty here, whereas in Unity Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }
        public byte[] EncodeToPNG()
        {
            using var stream = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState { public Color textColor { get; set; } }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>Host-only: the labels drawn this frame.</summary>
        public static readonly List<string> labels = new List<string>();
        /// <summary>
        /// Draws nothing and ignores position and style, unlike Unity's GUI.Label, which draws the
        /// text; here the text is only recorded.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
    }

    public struct GradientColorKey
    {
        public Color color; public float time;
        public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha, time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public class Gradient
    {
        GradientColorKey[] colors = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        GradientAlphaKey[] alphas = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };
        /// <summary>Copies, as Unity hands out.</summary>
        public GradientColorKey[] colorKeys { get => (GradientColorKey[])colors.Clone(); set => colors = (GradientColorKey[])value.Clone(); }
        public GradientAlphaKey[] alphaKeys { get => (GradientAlphaKey[])alphas.Clone(); set => alphas = (GradientAlphaKey[])value.Clone(); }
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }
        internal Gradient Copy() { var c = new Gradient(); c.SetKeys(colors, alphas); return c; }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        readonly List<Keyframe> keyList = new List<Keyframe>();
        public Keyframe[] keys => keyList.ToArray();
        public int AddKey(float time, float value)
        {
            // Unity adds no key and returns -1 when a key already sits at that time; this stub
            // inserts a duplicate after the keys with an equal time.
            int i = keyList.FindIndex(k => k.time > time);
            if (i < 0) i = keyList.Count;
            keyList.Insert(i, new Keyframe(time, value));
            return i;
        }
        /// <summary>
        /// Unity re-sorts a moved key and returns its new index; this stub overwrites the slot in
        /// place and returns the same index.
        /// </summary>
        public int MoveKey(int index, Keyframe key) { keyList[index] = key; return index; }
        internal AnimationCurve Copy() { var c = new AnimationCurve(); c.keyList.AddRange(keyList); return c; }
    }

    public class TrailRenderer : Component, IClonable
    {
        Gradient gradient = new Gradient();
        public bool enabled { get; set; } = true;
        /// <summary>A copy, as Unity hands out.</summary>
        public Gradient colorGradient { get => gradient.Copy(); set => gradient = value.Copy(); }
        void IClonable.AfterClone() => gradient = gradient.Copy();
    }

    public class ParticleSystem : Component, IClonable
    {
        internal Gradient colorOverLife = new Gradient();
        internal MinMaxCurve velX, velY, velZ;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule(this);
        public VelocityOverLifetimeModule velocityOverLifetime => new VelocityOverLifetimeModule(this);
        public MainModule main => new MainModule(this);
        internal MinMaxCurve gravity;
        void IClonable.AfterClone() => colorOverLife = colorOverLife.Copy();

        public struct MinMaxGradient
        {
            public Gradient gradient;
            public MinMaxGradient(Gradient gradient) { this.gradient = gradient; }
            public static implicit operator MinMaxGradient(Gradient g) => new MinMaxGradient(g);
        }

        public struct MinMaxCurve
        {
            public float curveMultiplier;
            public AnimationCurve curve;
            public float constant;
            public MinMaxCurve(float multiplier, AnimationCurve curve) { curveMultiplier = multiplier; this.curve = curve; constant = 0; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve { constant = constant };
            internal MinMaxCurve Copy() => new MinMaxCurve(curveMultiplier, curve?.Copy());
        }

        /// <summary>Writes through to its system, as Unity's modules do.</summary>
        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem s) { system = s; }
            public MinMaxCurve gravityModifier { get => system.gravity; set => system.gravity = value; }
        }

        /// <summary>Writes through to its system, as Unity's modules do.</summary>
        public struct ColorOverLifetimeModule
        {
            readonly ParticleSystem system;
            internal ColorOverLifetimeModule(ParticleSystem s) { system = s; }
            public MinMaxGradient color
            {
                get => system.colorOverLife.Copy();
                set => system.colorOverLife = value.gradient.Copy();
            }
        }

        /// <summary>Writes through to its system; a curve is copied when it is set, as Unity does.</summary>
        public struct VelocityOverLifetimeModule
        {
            readonly ParticleSystem system;
            internal VelocityOverLifetimeModule(ParticleSystem s) { system = s; }
            public MinMaxCurve x { get => system.velX; set => system.velX = value.Copy(); }
            public MinMaxCurve y { get => system.velY; set => system.velY = value.Copy(); }
            public MinMaxCurve z { get => system.velZ; set => system.velZ = value.Copy(); }
        }
    }
}
