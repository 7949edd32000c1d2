namespace Support
{
    /// <summary>
    /// An RSA private key with its CRT parts. Its Exponent is the private exponent d.
    /// </summary>
    internal sealed class RsaKeyBlob : RsaPublicKey
    {
        #region Fields...
        private readonly BigNumber publicExponent;
        private readonly BigNumber p;
        private readonly BigNumber q;
        private readonly BigNumber dP;
        private readonly BigNumber dQ;
        private readonly BigNumber qInv;
        #endregion Fields...

        #region Member functions...
        internal RsaKeyBlob(BigNumber modulus, BigNumber publicExponent, BigNumber privateExponent,
            BigNumber p, BigNumber q, BigNumber dP, BigNumber dQ, BigNumber qInv)
            : base(true, privateExponent, modulus)
        {
            this.publicExponent = publicExponent;
            this.p = p;
            this.q = q;
            this.dP = dP;
            this.dQ = dQ;
            this.qInv = qInv;
        }

        internal BigNumber PublicExponent
        {
            get
            {
                return publicExponent;
            }
        }

        internal BigNumber P
        {
            get
            {
                return p;
            }
        }

        internal BigNumber Q
        {
            get
            {
                return q;
            }
        }

        internal BigNumber DP
        {
            get
            {
                return dP;
            }
        }

        internal BigNumber DQ
        {
            get
            {
                return dQ;
            }
        }

        internal BigNumber QInv
        {
            get
            {
                return qInv;
            }
        }

        /// <summary>
        /// Like RsaPublicKey.Deserialize, the first 3 bytes are skipped; then come the fields in
        /// the constructor's order (modulus, public exponent, private exponent, p, q, dP, dQ,
        /// qInv), each written by RsaPublicKey.WriteField as an unsigned big number.
        /// </summary>
        internal static new RsaKeyBlob Deserialize(byte[] data)
        {
            int offset = 3;
            BigNumber[] fields = new BigNumber[8];
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i] = new BigNumber(1, ReadField(data, ref offset));
            }
            return new RsaKeyBlob(fields[0], fields[1], fields[2], fields[3], fields[4], fields[5],
                fields[6], fields[7]);
        }
        #endregion Member functions...
    }
}
