using System;
using System.Numerics;
using System.Security.Cryptography;

namespace Support
{
    /// <summary>
    /// An arbitrary precision integer for the RSA code, handing its arithmetic on to
    /// System.Numerics.BigInteger. Byte arrays are big-endian magnitudes.
    /// </summary>
    internal sealed class BigNumber
    {
        #region Fields...
        internal static readonly BigNumber One = new BigNumber(BigInteger.One);
        private static readonly RNGCryptoServiceProvider witnessSource = new RNGCryptoServiceProvider();
        private BigInteger value;
        #endregion Fields...

        #region Member functions...
        private BigNumber(BigInteger value)
        {
            this.value = value;
        }

        internal BigNumber(int sign, byte[] magnitude)
        {
            // BigInteger reads little-endian two's complement, so the bytes are reversed and a
            // zero byte is added on top to keep the value positive.
            byte[] bytes = new byte[magnitude.Length + 1];
            for (int i = 0; i < magnitude.Length; i++)
            {
                bytes[i] = magnitude[magnitude.Length - 1 - i];
            }
            value = sign * new BigInteger(bytes);
        }

        /// <summary>
        /// Draws random odd numbers of exactly bitLength bits until one passes IsProbablePrime
        /// with the given certainty.
        /// </summary>
        internal BigNumber(int bitLength, int certainty, RNGCryptoServiceProvider rng)
        {
            byte[] bytes = new byte[(bitLength + 7) / 8 + 1];
            int excess = (bytes.Length - 1) * 8 - bitLength;
            do
            {
                rng.GetBytes(bytes);
                bytes[bytes.Length - 1] = 0;
                bytes[bytes.Length - 2] &= (byte)(0xFF >> excess);
                bytes[bytes.Length - 2] |= (byte)(0x80 >> excess);
                bytes[0] |= 1;
                value = new BigInteger(bytes);
            }
            while (!IsProbablePrime(certainty));
        }

        internal static BigNumber ValueOf(long value)
        {
            return new BigNumber(new BigInteger(value));
        }

        internal int BitLength
        {
            get
            {
                byte[] bytes = value.ToByteArray();
                int length = (bytes.Length - 1) * 8;
                for (int top = bytes[bytes.Length - 1]; top != 0; top >>= 1)
                {
                    length++;
                }
                return length;
            }
        }

        internal BigNumber Add(BigNumber other)
        {
            return new BigNumber(value + other.value);
        }

        internal BigNumber Subtract(BigNumber other)
        {
            return new BigNumber(value - other.value);
        }

        internal BigNumber Multiply(BigNumber other)
        {
            return new BigNumber(value * other.value);
        }

        /// <summary>
        /// The remainder with the sign of this number, as the % operator gives it.
        /// </summary>
        internal BigNumber Remainder(BigNumber divisor)
        {
            return new BigNumber(BigInteger.Remainder(value, divisor.value));
        }

        /// <summary>
        /// The remainder in the range 0 to modulus - 1, also for a negative number.
        /// </summary>
        internal BigNumber Mod(BigNumber modulus)
        {
            BigInteger result = BigInteger.Remainder(value, modulus.value);
            return new BigNumber(result.Sign < 0 ? result + modulus.value : result);
        }

        internal BigNumber ModPow(BigNumber exponent, BigNumber modulus)
        {
            return new BigNumber(BigInteger.ModPow(value, exponent.value, modulus.value));
        }

        /// <summary>
        /// The inverse modulo the given modulus, by the extended Euclidean algorithm.
        /// </summary>
        internal BigNumber ModInverse(BigNumber modulus)
        {
            BigInteger r0 = modulus.value;
            BigInteger r1 = Mod(modulus).value;
            BigInteger t0 = BigInteger.Zero;
            BigInteger t1 = BigInteger.One;
            while (!r1.IsZero)
            {
                BigInteger quotient = r0 / r1;
                BigInteger next = r0 - quotient * r1;
                r0 = r1;
                r1 = next;
                next = t0 - quotient * t1;
                t0 = t1;
                t1 = next;
            }
            if (!r0.IsOne)
            {
                throw new ArithmeticException("BigNumber not invertible.");
            }
            return new BigNumber(t0.Sign < 0 ? t0 + modulus.value : t0);
        }

        internal BigNumber Gcd(BigNumber other)
        {
            return new BigNumber(BigInteger.GreatestCommonDivisor(value, other.value));
        }

        internal BigNumber Max(BigNumber other)
        {
            return CompareTo(other) >= 0 ? this : other;
        }

        /// <summary>
        /// Miller-Rabin test with random witnesses. A composite passes a round with a chance of at
        /// most 1/4, so (certainty + 1) / 2 rounds leave at most 2^-certainty.
        /// </summary>
        internal bool IsProbablePrime(int certainty)
        {
            if (certainty <= 0)
            {
                return true;
            }
            if (value < 4)
            {
                return value > 1;
            }
            if (value.IsEven)
            {
                return false;
            }
            BigInteger nSub1 = value - 1;
            BigInteger odd = nSub1;
            int twos = 0;
            while (odd.IsEven)
            {
                odd >>= 1;
                twos++;
            }
            byte[] bytes = new byte[value.ToByteArray().Length + 1];
            for (int round = 0; round < (certainty + 1) / 2; round++)
            {
                witnessSource.GetBytes(bytes);
                bytes[bytes.Length - 1] = 0;
                // A witness in the range 2 to n - 2.
                BigInteger x = BigInteger.ModPow(BigInteger.Remainder(new BigInteger(bytes), value - 3) + 2, odd, value);
                if (x.IsOne || x == nSub1)
                {
                    continue;
                }
                int squarings = 1;
                for (; squarings < twos; squarings++)
                {
                    x = BigInteger.ModPow(x, 2, value);
                    if (x == nSub1)
                    {
                        break;
                    }
                }
                if (squarings == twos)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The magnitude as big-endian bytes without a sign byte; zero gives an empty array.
        /// </summary>
        internal byte[] ToByteArrayUnsigned()
        {
            byte[] bytes = value.ToByteArray();
            int length = bytes.Length;
            while (length > 0 && bytes[length - 1] == 0)
            {
                length--;
            }
            byte[] result = new byte[length];
            for (int i = 0; i < length; i++)
            {
                result[i] = bytes[length - 1 - i];
            }
            return result;
        }

        internal int CompareTo(BigNumber other)
        {
            return value.CompareTo(other.value);
        }

        public override bool Equals(object obj)
        {
            BigNumber other = obj as BigNumber;
            return other != null && value.Equals(other.value);
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }
        #endregion Member functions...
    }
}
