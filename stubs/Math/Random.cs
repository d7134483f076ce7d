// Stand-in for Unity's Random (engine math): one shared System.Random; Range(int) with max exclusive.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return minInclusive < maxExclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;
        }
    }
}
