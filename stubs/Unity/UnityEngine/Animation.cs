// Stand-in for the engine's legacy Animation (UnityEngine): animates nothing. It has no clips here (there is
// no asset data), so enumerating its states gives none; Play marks it playing until Stop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> m_States = new List<AnimationState>();
        private string m_Playing;

        public bool isPlaying => m_Playing != null;

        public AnimationState this[string name] => m_States.Find(s => s.name == name);

        public bool Play()
        {
            m_Playing = "";
            return true;
        }

        public bool Play(string animation)
        {
            m_Playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => m_Playing == name;

        public void Stop() => m_Playing = null;

        public IEnumerator GetEnumerator() => m_States.GetEnumerator();
    }
}
