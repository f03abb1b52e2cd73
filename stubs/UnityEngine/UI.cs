// Stand-in for the Unity engine's UI, event and video components: they hold what the scripts set and
// run what the scripts wire; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent : ICopiedState
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void RemoveListener(UnityAction call) => listeners.Remove(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }

        object ICopiedState.Copy()
        {
            var copy = (UnityEvent)System.Activator.CreateInstance(GetType());
            copy.listeners.AddRange(listeners);
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        /// <summary>Takes the target colour at once; nothing is drawn, so there is no tween to see.</summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => color = targetColor;
    }

    public class RawImage : Behaviour { }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }

    public enum VideoAudioOutputMode { None, AudioSource, Direct, APIOnly }

    /// <summary>
    /// Plays any URL for ClipSeconds of game time, then stops and raises loopPointReached.
    /// </summary>
    public class VideoPlayer : Behaviour
    {
        public const float ClipSeconds = 10f;

        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        string clipUrl;
        float time;

        public bool playOnAwake { get; set; } = true;
        public VideoSource source { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; }
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }

        public string url
        {
            get => clipUrl;
            set
            {
                if (value == clipUrl) return;
                clipUrl = value;
                time = 0;
                isPrepared = false;
            }
        }

        /// <summary>
        /// Both ignore their arguments and route no audio, unlike Unity, which switches the track
        /// and sends it to the given AudioSource.
        /// </summary>
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }

        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }

        /// <summary>
        /// Ready at once whenever a URL is set, unlike Unity, which prepares in the background and
        /// raises prepareCompleted when done.
        /// </summary>
        public void Prepare() => isPrepared = !string.IsNullOrEmpty(clipUrl);

        public void Play()
        {
            Prepare();
            isPlaying = true;
        }

        public void Pause() => isPlaying = false;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        internal void Tick()
        {
            if (!isPlaying || !isPrepared) return;
            time += Time.deltaTime;
            if (time < ClipSeconds - 1e-4f) return;
            Stop();
            loopPointReached?.Invoke(this);
        }
    }
}
