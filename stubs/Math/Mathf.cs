// Stand-in for Unity's Mathf (engine math): the float helpers the game calls, with Unity's behaviour (round half to even).
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Epsilon = float.Epsilon;
        public const float Deg2Rad = PI * 2f / 360f;
        public const float Rad2Deg = 1f / Deg2Rad;

        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
        public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = b - a - (float)Math.Floor((b - a) / 360f) * 360f;
            if (delta > 180f) delta -= 360f;
            return a + delta * Clamp01(t);
        }
        public static float Tan(float f) { return (float)Math.Tan(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }
}
