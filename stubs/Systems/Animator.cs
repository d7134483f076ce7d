// Part of the stand-in for the Unity engine: the Animator holds its parameters and a current state
// (no state machine: the controller asset is not in the repo). It starts in DefaultState, given by the host.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; internal set; }
        public int tagHash { get; internal set; }
    }

    public class Animator : Behaviour
    {
        public string DefaultState = "";
        public float speed = 1f;

        string m_State;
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

        public void Play(string stateName) { m_State = stateName; }

        // States have no tags: the controller asset that gives them is not in the repo.
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { fullPathHash = StringToHash("Base Layer." + CurrentState), tagHash = StringToHash("") };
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
