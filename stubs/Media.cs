// Stand-in for the Unity engine's sprites, renderers, camera and audio (Sprite, SpriteRenderer,
// Material, Camera, AudioSource, AudioListener): blank placeholders that only keep their state.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A blank placeholder image with a name.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Material material = new Material();
    }

    /// <summary>
    /// An orthographic camera of pixelWidth x pixelHeight pixels showing orthographicSize units
    /// above and below its centre.
    /// </summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        /// <summary>
        /// The first active camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
        }

        /// <summary>
        /// The screen point's z is the distance in front of the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = orthographicSize * 2f / pixelHeight;
            return transform.position + transform.rotation * new Vector3((position.x - pixelWidth / 2f) * unitsPerPixel, (position.y - pixelHeight / 2f) * unitsPerPixel, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.rotation * Vector3.forward);
        }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// The host's own: seconds the placeholder clip lasts; 0 plays until stopped.
        /// </summary>
        public float clipLength;
        bool playing;
        bool paused;
        int playedAt;

        public bool isPlaying
        {
            get { return playing && !paused && (clipLength == 0f || Host.frameCount - playedAt < clipLength * 60f); }
        }

        public void Play()
        {
            playing = true;
            paused = false;
            playedAt = Host.frameCount;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }

        public void Pause()
        {
            paused = true;
        }

        public void UnPause()
        {
            paused = false;
        }
    }

    public static class AudioListener
    {
        /// <summary>
        /// Mutes every sound while true.
        /// </summary>
        public static bool pause;
    }
}
