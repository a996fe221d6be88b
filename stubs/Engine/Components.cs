// Stand-in for Unity's asset and scene component types (Sprite, Texture2D, RenderTexture, Material, AudioClip,
// Camera, Canvas, CanvasGroup, Renderer, SpriteRenderer, ParticleSystem, AudioSource, AudioListener,
// AudioSettings): they keep the values the scripts set and read, and draw and sound nothing. Not Unity itself.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>
        /// Here every read makes a new 1 by 1 texture, unlike Unity, which returns the sprite's own
        /// texture.
        /// </summary>
        public Texture2D texture => new Texture2D(1, 1) { name = name };
        /// <summary>
        /// Always 100 by 100 at the origin in this stub, whatever the sprite.
        /// </summary>
        public Rect rect => new Rect(0, 0, 100, 100);
    }
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
    public enum TextureFormat { RGB24, RGBA32, ARGB32 }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }
        internal Texture2D() { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }
    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public void Release() { }
    }
    public class Material : Object
    {
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Color color { get; set; } = Color.white;
        public Material() { }
        public Material(Material source) { mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; name = source.name; }
        public void SetFloat(string name, float value) { }
        public void SetTextureOffset(string name, Vector2 value) { if (name == "_MainTex") mainTextureOffset = value; }
    }
    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip reports one second in this stub, unlike Unity, where the length is the clip's
        /// real duration.
        /// </summary>
        public float length => 1f;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var c in Loop.Components<Camera>()) if (c.CompareTag("MainCamera") && c.enabled) return c;
                return null;
            }
        }
        public float orthographicSize { get; set; } = 5f;
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
        /// <summary>Screen and world are one to one in the stand-in.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => p;
    }
    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
    }
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
    public class Renderer : Component
    {
        Material _material;
        public bool enabled { get; set; } = true;
        public Material material { get => _material ?? (_material = new Material { name = name }); set => _material = value; }
        /// <summary>
        /// The same object as material here, unlike Unity, where reading material gives the
        /// renderer its own copy that is separate from sharedMaterial.
        /// </summary>
        public Material sharedMaterial { get => material; set => material = value; }
        public int sortingOrder { get; set; }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; } = Vector2.one;
    }
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>Particles emitted so far.</summary>
        public int emitted { get; private set; }
        public void Emit(int count) => emitted += count;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        /// <summary>The last clip played once over this source.</summary>
        public AudioClip lastOneShot { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void PlayScheduled(double time) => Play();
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
        public void PlayOneShot(AudioClip clip, float volumeScale) => lastOneShot = clip;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
    public static class AudioSettings
    {
        /// <summary>
        /// Follows Time.time in this stub, unlike Unity, where dspTime is the audio system's own
        /// clock.
        /// </summary>
        public static double dspTime => Time.time;
    }
}
