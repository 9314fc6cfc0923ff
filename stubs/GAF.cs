// Stand-in for the GAF animation player: a baked clip that only keeps its play state.
using GAFInternal.Core;
using UnityEngine;

namespace GAFInternal.Core
{
    public enum GAFWrapMode { Once, Loop }
}

namespace GAF.Core
{
    public class GAFBakedMovieClip : MonoBehaviour
    {
        public bool playing;

        public void play() => playing = true;
        public void stop() => playing = false;
        public bool isPlaying() => playing;
        public void setAnimationWrapMode(GAFWrapMode mode) { }
    }
}
