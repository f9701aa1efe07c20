// Stand-in for UnityEngine.Playables and UnityEngine.Timeline: a director that plays a list of
// clips in time and resolves exposed references from what the host bound.
using System.Collections.Generic;
using UnityEngine.Timeline;

namespace UnityEngine
{
    /// <summary>
    /// Plays a director's clips by elapsed time, calling each clip's hooks, and resolves exposed
    /// references through the director's bindings.
    /// </summary>
    public struct ExposedReference<T> where T : Object
    {
        public string exposedName;

        public T Resolve(Playables.IExposedPropertyTable _Resolver)
        {
            return _Resolver.GetReferenceValue(exposedName) as T;
        }
    }
}

namespace UnityEngine.Playables
{
    public interface IExposedPropertyTable
    {
        Object GetReferenceValue(string _Name);
    }

    public struct FrameData
    {
    }

    public struct PlayableGraph
    {
        internal IExposedPropertyTable Resolver;

        public IExposedPropertyTable GetResolver() { return Resolver; }
    }

    public struct Playable
    {
        internal PlayableGraph Graph;

        public PlayableGraph GetGraph() { return Graph; }
    }

    /// <summary>At a clip's start OnGraphStart then OnBehaviourPlay, at its end OnBehaviourPause.</summary>
    public class PlayableDirector : Behaviour, IExposedPropertyTable
    {
        public List<(float Start, float Duration, BasicPlayableBehaviour Clip)> Clips = new List<(float, float, BasicPlayableBehaviour)>();
        public Dictionary<string, Object> Bindings = new Dictionary<string, Object>();
        float Timer;
        int Played, Paused;

        public Object GetReferenceValue(string _Name)
        {
            return Bindings.TryGetValue(_Name, out Object _Value) ? _Value : null;
        }

        void Update()
        {
            Timer += Time.deltaTime;
            var _Playable = new Playable { Graph = new PlayableGraph { Resolver = this } };
            // At most one clip starts and one pauses per frame here, whereas Unity's timeline
            // evaluates every clip each frame.
            if (Played < Clips.Count && Timer >= Clips[Played].Start)
            {
                Clips[Played].Clip.OnGraphStart(_Playable);
                Clips[Played++].Clip.OnBehaviourPlay(_Playable, new FrameData());
            }
            if (Paused < Played && Timer >= Clips[Paused].Start + Clips[Paused].Duration)
            {
                Clips[Paused++].Clip.OnBehaviourPause(_Playable, new FrameData());
            }
        }
    }
}

namespace UnityEngine.Timeline
{
    public class BasicPlayableBehaviour : Object
    {
        public virtual void OnGraphStart(Playables.Playable _Playable) { }
        public virtual void OnBehaviourPlay(Playables.Playable _Playable, Playables.FrameData _Info) { }
        public virtual void OnBehaviourPause(Playables.Playable _Playable, Playables.FrameData _Info) { }
    }
}
