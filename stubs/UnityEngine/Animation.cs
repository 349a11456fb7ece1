// Stand-in for Unity's legacy Animation: named clip states that play, advance with Time.deltaTime * speed each
// frame, loop (WrapMode.Loop/PingPong wrap the time), hold (ClampForever) or, otherwise, stop and rewind at
// the end. Play starts a stopped clip from 0, keeps a playing one running and stops the others in its layer;
// CrossFade plays the same way (no blending); Stop stops and rewinds. With playAutomatically the default clip
// starts on the first frame unless something was played before.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        List<AnimationState> states = new List<AnimationState>();
        bool autoChecked;

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in states) if (s.name == name) return s;
                return null;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            states.Add(new AnimationState(clip, newName));
        }

        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        public bool Play()
        {
            if (clip == null) return false;
            if (this[clip.name] == null) AddClip(clip, clip.name);
            return Play(clip.name);
        }

        public bool Play(string animation)
        {
            autoChecked = true;
            AnimationState target = this[animation];
            if (target == null) return false;
            foreach (AnimationState s in states)
                if (s != target && s.layer == target.layer) Rewind(s);
            if (!target.enabled)
            {
                target.time = 0f;
                target.enabled = true;
            }
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }

        public void Stop() { foreach (AnimationState s in states) Rewind(s); }

        static void Rewind(AnimationState s)
        {
            s.enabled = false;
            s.time = 0f;
        }

        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        protected internal override void OnEngineFrame()
        {
            if (!autoChecked)
            {
                autoChecked = true;
                if (playAutomatically && clip != null) Play();
            }
            float dt = Time.deltaTime;
            foreach (AnimationState s in states.ToArray())
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                float length = s.length;
                WrapMode wrap = s.wrapMode;
                if (wrap == WrapMode.Loop || wrap == WrapMode.PingPong)
                {
                    if (length > 0f) s.time = Mathf.Repeat(s.time, length);
                }
                else if (wrap == WrapMode.ClampForever)
                {
                    s.time = Mathf.Clamp(s.time, 0f, length);
                }
                else if (s.time >= length || s.time < 0f)
                {
                    Rewind(s);
                }
            }
        }

        protected internal override void OnEngineCloned()
        {
            List<AnimationState> fresh = new List<AnimationState>();
            foreach (AnimationState s in states)
            {
                AnimationState copy = new AnimationState(s.clip, s.name);
                copy.wrapMode = s.wrapMode;
                copy.layer = s.layer;
                fresh.Add(copy);
            }
            states = fresh;
            autoChecked = false;
        }
    }
}
