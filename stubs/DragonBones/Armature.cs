// Stand-in for the DragonBones runtime: an armature component that plays its clips' timing and
// sends their frame events, written from what the scripts call. It draws nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DragonBones
{
    public class EventObject
    {
        public const string FRAME_EVENT = "frameEvent";
        public string type;
        public string name;
    }

    public enum AnimationFadeOutMode { SameLayerAndGroup }

    public delegate void FrameEventHandler(string type, EventObject eventObject);

    public class Armature
    {
        public string name;
    }

    // A clip as the armature's data holds it: its length and its frame events by name and time.
    public class ClipData
    {
        public string name;
        public float duration;
        public List<(string name, float time)> events = new List<(string, float)>();
    }

    public class Animation
    {
        readonly UnityArmatureComponent owner;
        ClipData clip;
        float position;
        int started;
        public float timeScale = 1;
        public string lastAnimationName;

        internal Animation(UnityArmatureComponent owner) { this.owner = owner; }

        // Starts the named clip from its beginning; a clip that the armature lacks plays nothing.
        public void Play(string animationName)
        {
            clip = owner.clips.Find(c => c.name == animationName);
            lastAnimationName = clip?.name;
            position = 0;
            started++;
        }

        public void FadeIn(string animationName) => Play(animationName);

        public void FadeIn(string animationName, float fadeInTime, int playTimes, int layer, string group, AnimationFadeOutMode fadeOutMode)
            => Play(animationName);

        // Advances the clip, sends each frame event passed, and loops.
        internal void Advance(float seconds)
        {
            if (clip == null || clip.duration <= 0 || seconds <= 0) return;
            int playing = started;
            float from = position;
            float to = position + seconds;
            while (true)
            {
                foreach ((string name, float time) e in clip.events)
                {
                    if (e.time > from && e.time <= Math.Min(to, clip.duration))
                    {
                        owner.Send(e.name);
                        if (started != playing) return;
                    }
                }
                if (to < clip.duration) break;
                to -= clip.duration;
                from = 0;
            }
            position = to;
        }
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        public string armatureName = "";
        public List<ClipData> clips = new List<ClipData>();
        [NonSerialized] Armature _armature;
        [NonSerialized] Animation _animation;
        [NonSerialized] List<FrameEventHandler> listeners = new List<FrameEventHandler>();

        public Armature armature => _armature ??= new Armature { name = armatureName };
        public Animation animation => _animation ??= new Animation(this);

        public void AddClip(string name, float duration, params (string name, float time)[] events)
            => clips.Add(new ClipData { name = name, duration = duration, events = new List<(string, float)>(events) });

        public void AddEventListener(string type, FrameEventHandler listener) => listeners.Add(listener);

        internal void Send(string eventName)
        {
            foreach (FrameEventHandler l in listeners.ToArray())
                l(EventObject.FRAME_EVENT, new EventObject { type = EventObject.FRAME_EVENT, name = eventName });
        }

        void Update() => animation.Advance(Time.deltaTime * animation.timeScale);
    }
}
