// Stand-in for Unity's Animator: parameters and triggers are recorded; a state that the start code gave a clip
// (AddState) plays for the clip's length when Play or a trigger of that name starts it, then sends the clip's
// AnimationEvents to the animator's GameObject by function name and calls OnStateExit of the state's
// StateMachineBehaviours. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int fullPathHash, shortNameHash;
        public float normalizedTime, length;
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        /// <summary>A state of the missing controller, as the start code describes it.</summary>
        [Serializable]
        public class State
        {
            public string name;
            public float length;
            public string[] events;
            public StateMachineBehaviour[] behaviours;
            public string next;
        }
        public List<State> states = new List<State>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>Triggers set since the player's last `show` of this object.</summary>
        public readonly List<string> triggersSet = new List<string>();
        State playing;
        float playedFor;
        public float speed { get; set; } = 1f;

        /// <summary>Stand-in only: a state with a clip of this length whose end sends these events; `next` plays after it.</summary>
        public State AddState(string name, float length, string[] events = null, string next = null, params StateMachineBehaviour[] behaviours)
        {
            var s = new State { name = name, length = length, events = events ?? new string[0], behaviours = behaviours, next = next };
            states.Add(s);
            return s;
        }

        public static int StringToHash(string name)
        {
            unchecked { int h = 23; foreach (var ch in name) h = h * 31 + ch; return h; }
        }

        public void SetTrigger(string name) { triggersSet.Add(name); parameters[name] = true; Enter(states.FirstOrDefault(s => s.name == name)); }
        public void SetBool(string name, bool value) { parameters[name] = value; if (value) Enter(states.FirstOrDefault(s => s.name == name)); }
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => Play(StringToHash(stateName), layer, normalizedTime);
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) =>
            Enter(states.FirstOrDefault(s => StringToHash(s.name) == stateNameHash));
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour =>
            states.Where(s => s.behaviours != null).SelectMany(s => s.behaviours).OfType<T>().ToArray();
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo
        {
            shortNameHash = playing == null ? 0 : StringToHash(playing.name),
            fullPathHash = playing == null ? 0 : StringToHash(playing.name),
            length = playing?.length ?? 0f,
            normalizedTime = playing == null || playing.length <= 0 ? 1f : playedFor / playing.length
        };

        void Enter(State s)
        {
            if (s == null) return;
            playing = s; playedFor = 0f;
            foreach (var b in s.behaviours ?? new StateMachineBehaviour[0]) b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0);
        }

        internal void Tick(float dt)
        {
            if (playing == null || !enabled) return;
            playedFor += dt * speed;
            if (playedFor + 1e-4f < playing.length) return;
            var s = playing;
            var info = GetCurrentAnimatorStateInfo(0);
            playing = null;
            foreach (var e in s.events) gameObject.SendMessage(e);
            foreach (var b in s.behaviours ?? new StateMachineBehaviour[0]) b.OnStateExit(this, info, 0);
            if (playing == null && s.next != null) Enter(states.FirstOrDefault(x => x.name == s.next));
        }
    }
}
