/*
 * Walks every element of an array of any rank. ForEach passes the action the array and an index
 * vector that ArrayTraverse advances like an odometer, lowest dimension first. The same int[]
 * instance is reused and changed in place between calls, so the action must copy it if it needs to
 * keep it.
 */
using System;

namespace LorviNo.Core.Extensions.DotNet
{
    public static class ArrayExtensions
    {
        public static void ForEach(this Array array, Action<Array, int[]> action)
        {
            // Any zero-length dimension makes LongLength zero. Without this return, the walker
            // would still hand out index 0 once.
            if (array.LongLength == 0) return;
            var walker = new ArrayTraverse(array);
            do action(array, walker.Position);
            while (walker.Step());
        }
    }

    internal class ArrayTraverse
    {
        public int[] Position;
        private readonly int[] maxLengths;

        public ArrayTraverse(Array array)
        {
            maxLengths = new int[array.Rank];
            for (var i = 0; i < array.Rank; ++i)
                maxLengths[i] = array.GetLength(i) - 1;
            Position = new int[array.Rank];
        }

        public bool Step()
        {
            for (var i = 0; i < Position.Length; ++i)
                if (Position[i] < maxLengths[i])
                {
                    // Example for a 2x3 array: from [1,0], dimension 0 is at its maximum, so
                    // dimension 1 goes to 1 and the loop below resets dimension 0, giving [0,1].
                    Position[i]++;
                    for (var j = 0; j < i; j++)
                        Position[j] = 0;
                    return true;
                }

            return false;
        }
    }
}
