using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Tools
{
    public static class RandomFunctions
    {
        private static readonly RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

        /// <summary>
        /// Generates a random number starting from a given minimum and ending before a given maximum
        /// </summary>
        /// <param name="min">Inclusive lower bound</param>
        /// <param name="max">Exclusive upper bound</param>
        /// <returns></returns>
        public static int RandomNumber(int min, int max)
        {
            if (min > max) throw new ArgumentOutOfRangeException("min");
            // Long arithmetic avoids overflow: min int.MinValue and max int.MaxValue gives range
            // 4294967295.
            long range = (long)max - min;
            if (range == 0) return min;
            // Rejects the top partial block so every residue is equally likely. For range 10,
            // limit is 4294967290 and the last six 32-bit values are redrawn.
            long limit = (1L << 32) - ((1L << 32) % range);
            byte[] buffer = new byte[4];
            long value;
            do
            {
                rng.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(min + value % range);
        }
    }
}
