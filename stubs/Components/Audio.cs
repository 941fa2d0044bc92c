// Stand-in for Unity's audio and video (AudioClip, AudioSource, AudioListener, UnityEngine.Video VideoPlayer/VideoClip): no sound or picture, but playing runs for the clip's length; not Unity's code.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1f; // a blank placeholder lasts one second
        public AudioClip() { }
        public AudioClip(string name, float length = 1f) { this.name = name; this.length = length; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time;
        public bool loop, mute;
        public bool isPlaying => playing;
        public void Play() { playing = true; time = 0; }
        public void Stop() { playing = false; time = 0; }
        public void Pause() => playing = false;

        // Advances while playing; a clip that does not loop stops at its end.
        protected internal override void EngineTick(float dt)
        {
            if (!playing || AudioListener.pause) return;
            time += dt;
            if (clip != null && time >= clip.length) { if (loop && clip.length > 0) time %= clip.length; else Stop(); }
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length = 1; // seconds
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler loopPointReached;
        public VideoClip clip;
        public string url;
        public bool isLooping;
        public double time;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() { isPlaying = false; time = 0; }

        // At the clip's end: loopPointReached, then from the start again when looping, else stopped.
        protected internal override void EngineTick(float dt)
        {
            if (!isPlaying || clip == null || clip.length <= 0) return;
            time += dt;
            if (time < clip.length) return;
            if (isLooping) time %= clip.length; else { isPlaying = false; time = clip.length; }
            loopPointReached?.Invoke(this);
        }
    }
}
