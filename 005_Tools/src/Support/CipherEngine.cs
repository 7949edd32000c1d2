using System;

namespace Support
{
    /// <summary>
    /// The RSA block transform: raises a block to the key's exponent modulo its modulus, using the
    /// CRT parts when the key is an RsaKeyBlob.
    /// </summary>
    internal sealed class CipherEngine
    {
        #region Fields...
        private RsaPublicKey key;
        private bool forEncryption;
        #endregion Fields...

        #region Member functions...
        internal void Initialize(bool forEncryption, CipherKey key)
        {
            this.forEncryption = forEncryption;
            this.key = (RsaPublicKey)key;
        }

        internal int GetKeySize()
        {
            return key.Modulus.BitLength;
        }

        /// <summary>
        /// The input block size: when encrypting, the whole bytes that always stay below the
        /// modulus (63 for a 512 bit key); when decrypting, the full modulus length (64).
        /// </summary>
        internal int GetBlockSize()
        {
            return forEncryption ? (GetKeySize() - 1) / 8 : (GetKeySize() + 7) / 8;
        }

        internal BigNumber ConvertInput(byte[] input, int offset, int length)
        {
            byte[] block = new byte[length];
            Array.Copy(input, offset, block, 0, length);
            return new BigNumber(1, block);
        }

        internal BigNumber TransformBlock(BigNumber input)
        {
            RsaKeyBlob blob = key as RsaKeyBlob;
            if (blob == null)
            {
                return input.ModPow(key.Exponent, key.Modulus);
            }
            // m1 = c^dP mod p, m2 = c^dQ mod q, h = qInv (m1 - m2) mod p, m = m2 + h q.
            BigNumber mP = input.Remainder(blob.P).ModPow(blob.DP, blob.P);
            BigNumber mQ = input.Remainder(blob.Q).ModPow(blob.DQ, blob.Q);
            BigNumber h = mP.Subtract(mQ).Multiply(blob.QInv).Mod(blob.P);
            return h.Multiply(blob.Q).Add(mQ);
        }

        /// <summary>
        /// Encrypted blocks are padded with leading zeros to the full modulus length, so Decrypt
        /// can cut them apart again. Decrypted blocks carry no leading zero bytes: a plain block
        /// that began with zero bytes comes back without them.
        /// </summary>
        internal byte[] ConvertOutput(BigNumber result)
        {
            byte[] output = result.ToByteArrayUnsigned();
            int outputSize = (GetKeySize() + 7) / 8;
            if (!forEncryption || output.Length == outputSize)
            {
                return output;
            }
            byte[] padded = new byte[outputSize];
            output.CopyTo(padded, outputSize - output.Length);
            return padded;
        }
        #endregion Member functions...
    }
}
