/*
 * Small numeric helpers for clamping values to a range and rounding down to a power of two.
 */
using System;

namespace Sellaza.Core.Math
{
    public static class MathUtil
    {
        /// <summary>
        /// When min exceeds max the second test wins, so the result is always max; a NaN value
        /// fails both tests and is returned as is.
        /// </summary>
        public static double Clamp(double value, double min, double max)
        {
            if (value < min)
                value = min;
            if (value > max)
                value = max;
            return value;
        }

        public static int Clamp(int value, int min, int max)
        {
            if (value < min)
                value = min;
            if (value > max)
                value = max;
            return value;
        }

        /// <summary>
        /// Rounds down through log base 2: for 100, log2 is about 6.64, the floor is 6 and the
        /// result is 64.
        /// </summary>
        public static int FloorToPowerOfTwo(int value)
        {
            return (int)System.Math.Pow(2, System.Math.Floor(System.Math.Log(value, 2)));
        }

        public static double Clamp01(double value)
        {
            if (value < 0)
                value = 0;
            if (value > 1)
                value = 1;

            return value;
        }
    }
}
