// Stand-in for Unity's engine (UnityEngine): the built-in components the scripts use.
// Not Unity's code; a plain replacement that holds their state. Nothing is heard or drawn.
namespace UnityEngine
{
    /// <summary>A sound asset: a name and no samples.</summary>
    public class AudioClip : Object
    {
    }

    /// <summary>Keeps its clip, volume, loop and playing state; PlayOneShot writes the clip it plays.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
                Debug.LogWarning("PlayOneShot was called with a null AudioClip.");
            else
                Debug.Log("PlayOneShot " + clip.name);
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class BoxCollider2D : Component
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>
    /// Shows the world rect of the tk2dCamera beside it on a screen of that camera's native size.
    /// </summary>
    public class Camera : Component
    {
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            var c = GetComponent<tk2dCamera>();
            return new Vector3(position.x / c.nativeResolutionWidth, position.y / c.nativeResolutionHeight, position.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var r = GetComponent<tk2dCamera>().ScreenExtents;
            return new Vector3(r.xMin + position.x * r.width, r.yMin + position.y * r.height, position.z);
        }
    }
}
