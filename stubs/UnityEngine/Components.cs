// Stand-in for Unity's Animator, AudioSource, AudioClip and UI Text: only the members the game's
// scripts call, plus the states and lengths a scene gives an animator.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        // Set by the scene: the state the animator starts in and goes back to, and the length of each
        // state that ends (what the clip's length is in the real controller).
        public string EntryState;
        public Dictionary<string, float> StateLengths = new Dictionary<string, float>();

        string playing;
        float playedAt;

        public string State => playing ?? EntryState;

        public void Play(string stateName)
        {
            if (stateName == State)
                return;
            playing = stateName;
            playedAt = Engine.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(State);

        internal void Tick()
        {
            if (playing != null && StateLengths.TryGetValue(playing, out float length) && Engine.time - playedAt >= length - 0.0001f)
                playing = null;
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) => this.state = state;

        public bool IsName(string name) => name == state;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => Engine.Sounds.Add(clip == null ? "(no clip)" : clip.name);

        public void PlayOneShot(AudioClip clip) => Engine.Sounds.Add(clip.name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }
}
