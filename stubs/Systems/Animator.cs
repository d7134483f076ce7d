// Part of the stand-in for the Unity engine: the Animator holds its parameters and a current state.
// The controller asset is not in the repo: the host gives its default state, its transitions and its
// "Trick"-tagged states as data, and the current state follows the first transition that holds when it is read.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; internal set; }
        public int tagHash { get; internal set; }
    }

    // From one of the From states (null: from any state), once Parameter equals Value (a bool counts as 0/1)
    // and ExitTime seconds have passed in the state, the animator goes to To.
    public class AnimatorTransition
    {
        public string[] From;
        public string Parameter;
        public int Value;
        public float ExitTime;
        public string To;
    }

    public class Animator : Behaviour
    {
        public string DefaultState = "";
        public AnimatorTransition[] Transitions = new AnimatorTransition[0];
        public string[] TrickTagged = new string[0];
        public float speed = 1f;

        string m_State;
        float m_Entered;
        Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        internal override void AfterClone()
        {
            base.AfterClone();
            m_Bools = new Dictionary<string, bool>(m_Bools);
            m_Ints = new Dictionary<string, int>(m_Ints);
            m_Floats = new Dictionary<string, float>(m_Floats);
        }

        public string CurrentState { get { return m_State ?? DefaultState; } }

        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public void SetInteger(string name, int value) { m_Ints[name] = value; }
        public int GetInteger(string name) { int v; return m_Ints.TryGetValue(name, out v) ? v : 0; }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }

        public void Play(string stateName) { m_State = stateName; m_Entered = Time.time; }

        int Value(string parameter)
        {
            bool b;
            if (m_Bools.TryGetValue(parameter, out b)) return b ? 1 : 0;
            return GetInteger(parameter);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            string state = CurrentState;
            foreach (AnimatorTransition t in Transitions)
            {
                if (t.To != state && (t.From == null || Array.IndexOf(t.From, state) >= 0) && Value(t.Parameter) == t.Value && Time.time - m_Entered >= t.ExitTime)
                {
                    Play(t.To);
                    break;
                }
            }
            return new AnimatorStateInfo { fullPathHash = StringToHash("Base Layer." + CurrentState), tagHash = StringToHash(Array.IndexOf(TrickTagged, CurrentState) >= 0 ? "Trick" : "") };
        }

        static uint[] s_Crc;

        // CRC32 of the UTF-8 text, as Unity's Animator.StringToHash.
        public static int StringToHash(string name)
        {
            if (s_Crc == null)
            {
                var table = new uint[256];
                for (uint i = 0; i < 256; i++)
                {
                    uint c = i;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[i] = c;
                }
                s_Crc = table;
            }
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
                crc = s_Crc[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return unchecked((int)(crc ^ 0xFFFFFFFFu));
        }
    }
}
