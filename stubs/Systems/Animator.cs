// Part of the stand-in for the Unity engine: the Animator holds its parameters and a current state
// (no state machine: the controller asset is not in the repo). It starts in DefaultState, given by the host.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string m_Name;
        public int fullPathHash { get; internal set; }
        public int shortNameHash { get; internal set; }
        public int nameHash { get { return fullPathHash; } }
        public int tagHash { get; internal set; }
        public float normalizedTime { get; internal set; }
        public float length { get { return 1f; } }
        public float speed { get; internal set; }
        public bool IsName(string name) { return name == m_Name || name == "Base Layer." + m_Name; }
        public bool IsTag(string tag) { return Animator.StringToHash(tag) == tagHash; }
    }

    public class Animator : Behaviour
    {
        // Host-set: the state the controller starts in, and optional tags of states (state name -> tag).
        public string DefaultState = "";
        public Dictionary<string, string> StateTags = new Dictionary<string, string>();

        public float speed = 1f;
        public bool applyRootMotion;

        string m_State;
        float m_StateTime;
        Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        HashSet<string> m_Triggers = new HashSet<string>();

        internal override void AfterClone()
        {
            base.AfterClone();
            StateTags = new Dictionary<string, string>(StateTags);
            m_Bools = new Dictionary<string, bool>(m_Bools);
            m_Ints = new Dictionary<string, int>(m_Ints);
            m_Floats = new Dictionary<string, float>(m_Floats);
            m_Triggers = new HashSet<string>(m_Triggers);
        }

        public string CurrentState { get { return m_State ?? DefaultState ?? ""; } }

        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
        public void SetInteger(string name, int value) { m_Ints[name] = value; }
        public int GetInteger(string name) { int v; return m_Ints.TryGetValue(name, out v) ? v : 0; }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) { float v; return m_Floats.TryGetValue(name, out v) ? v : 0f; }
        public void SetTrigger(string name) { m_Triggers.Add(name); }
        public void ResetTrigger(string name) { m_Triggers.Remove(name); }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (stateName == null) return;
            m_State = stateName.StartsWith("Base Layer.") ? stateName.Substring("Base Layer.".Length) : stateName;
            m_StateTime = Time.time - (float.IsInfinity(normalizedTime) || float.IsNaN(normalizedTime) ? 0f : normalizedTime);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            string s = CurrentState;
            string tag;
            StateTags.TryGetValue(s, out tag);
            return new AnimatorStateInfo
            {
                m_Name = s,
                fullPathHash = StringToHash("Base Layer." + s),
                shortNameHash = StringToHash(s),
                tagHash = StringToHash(tag ?? ""),
                normalizedTime = (Time.time - m_StateTime) * speed,
                speed = speed,
            };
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
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? ""))
                crc = s_Crc[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return unchecked((int)(crc ^ 0xFFFFFFFFu));
        }
    }
}
