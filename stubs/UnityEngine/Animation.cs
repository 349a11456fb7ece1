// Stand-in for Unity's legacy Animation: named clip states that play, advance with Time.deltaTime * speed each
// frame, loop (WrapMode.Loop wraps the time) or, otherwise, stop and rewind at the end. Play starts a stopped
// clip from 0, keeps a playing one running and stops the others; CrossFade plays the same way (no blending);
// Stop stops and rewinds.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        List<AnimationState> states = new List<AnimationState>();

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

        public bool Play(string animation)
        {
            AnimationState target = this[animation];
            if (target == null) return false;
            foreach (AnimationState s in states)
                if (s != target) Rewind(s);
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

        protected internal override void OnEngineFrame()
        {
            float dt = Time.deltaTime;
            foreach (AnimationState s in states.ToArray())
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                float length = s.length;
                if (s.wrapMode == WrapMode.Loop)
                {
                    if (length > 0f) s.time = Mathf.Repeat(s.time, length);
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
                fresh.Add(copy);
            }
            states = fresh;
        }
    }
}
