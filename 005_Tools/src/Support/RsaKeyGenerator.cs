/*
 * Generates RSA key pairs from a PrimeSource and returns them as a KeyPair. Configure must run
 * first. It keeps a PrimeSource as given, or builds one with exponent 65537 and certainty 12.
 * GenerateKeyPair takes its bit length, RNG, exponent and certainty from that source. It finds two
 * primes that pass the exponent checks, derives the modulus, the private exponent and the CRT
 * values, and returns the public and private halves.
 */
namespace Support {
    
    internal sealed class KeyPair {
        private readonly KeyBase publicKey;
        
        private readonly KeyBase privateKey;
        
        /// <summary>
        /// The first argument must report IsPrivate false and the second true; otherwise
        /// ArgumentException is thrown and no pair is built.
        /// </summary>
        internal KeyPair(KeyBase publicKey, 
            KeyBase privateKey) {
            if (publicKey.IsPrivate) {
                throw new System.ArgumentException(
                StringPool.DecodeString(
                12297), 
                StringPool.DecodeString(
                12340));
            }
            if (!privateKey.IsPrivate) {
                throw new System.ArgumentException(
                StringPool.DecodeString(
                12371), 
                StringPool.DecodeString(
                12416));
            }
            this.publicKey = publicKey;
            this.privateKey = privateKey;
        }
        internal KeyBase PublicKey {
            get {
                return publicKey;
            }
        }
        internal KeyBase PrivateKey {
            get {
                return privateKey;
            }
        }
    }
    
    internal class KeyBase : CipherKey {
        private readonly bool isPrivate;
        
        internal KeyBase(bool isPrivate) {
            this.isPrivate = isPrivate;
        }
        internal bool IsPrivate {
            get {
                return isPrivate;
            }
        }
    }
    
    internal sealed class RsaKeyGenerator {
        /// <summary>
        /// Used only when Configure builds its own PrimeSource; a PrimeSource passed in keeps its
        /// own certainty.
        /// </summary>
        private const int DefaultCertainty = 12;
        private PrimeSource primeSource;
        private static readonly BigNumber DefaultExponent = BigNumber.ValueOf(
            65537L);
        
        public RsaKeyGenerator() {
        }
        /// <summary>
        /// Any other RandomBitSource supplies only its RNG and bit length.
        /// </summary>
        internal void Configure(RandomBitSource source) {
            if (source is PrimeSource) {
                primeSource = ((PrimeSource)(source));
            }
            else {
                primeSource = new PrimeSource(DefaultExponent, source.Rng, source.BitLength, DefaultCertainty);
            }
        }
        /// <summary>
        /// primeSource is set only by Configure, so calling this first fails with
        /// NullReferenceException.
        /// </summary>
        internal KeyPair GenerateKeyPair() {
            BigNumber p;
            BigNumber q;
            BigNumber n;
            BigNumber d;
            BigNumber e;
            BigNumber pSub1;
            BigNumber qSub1;
            BigNumber phi;
            // p gets the extra bit when the size is odd: 1024 gives 512 and 512, and 1025 gives
            // 513 and 512.
            int pBitLength = (primeSource.BitLength + 1) / 2;
            int qBitLength = primeSource.BitLength - pBitLength;
            e = primeSource.CandidateModulus;
            // Repeats until p mod e is not 1, p passes IsProbablePrime at the configured
            // certainty, and e shares no factor with p - 1, which the later ModInverse of e needs.
            while (true) {
                p = new BigNumber(pBitLength, 1, primeSource.Rng);
                if (!p.Mod(
                e).Equals(BigNumber.One)) {
                    if (p.IsProbablePrime(
                primeSource.Certainty)) {
                        if (e.Gcd(
                p.Subtract(BigNumber.One)).Equals(
                BigNumber.One)) {
                            break;
                        }
                    }
                }
            }
            // Applies the same tests to q, and also requires q to differ from p and the product to
            // have exactly the configured bit length. Two 512-bit primes can give a 1023-bit
            // product, which is rejected.
            while (true) {
                q = new BigNumber(qBitLength, 1, primeSource.Rng);
                if (!q.Equals(p)) {
                    if (!q.Mod(
                    e).Equals(BigNumber.One)) {
                        if (q.IsProbablePrime(
                    primeSource.Certainty)) {
                            if (e.Gcd(
                    q.Subtract(BigNumber.One)).Equals(
                    BigNumber.One)) {
                                n = p.Multiply(
                        q);
                                if (n.BitLength == primeSource.BitLength) {
                                    break;
                                }
                                // After a short product, p becomes the larger of p and q and
                                // another q is drawn; both passed the prime checks, so p still
                                // satisfies them.
                                p = p.Max(
                        q);
                            }
                        }
                    }
                }
            }
            // Puts the larger prime in p, with phi as the temporary, so qInv is the inverse of q
            // modulo p.
            if (p.CompareTo(
            q) < 0) {
                phi = p;
                p = q;
                q = phi;
            }
            pSub1 = p.Subtract(
            BigNumber.One);
            qSub1 = q.Subtract(
            BigNumber.One);
            // e is coprime to both p - 1 and q - 1, so it is coprime to phi and ModInverse has an
            // inverse to find.
            phi = pSub1.Multiply(
            qSub1);
            d = e.ModInverse(
            phi);
            BigNumber dP = d.Remainder(
            pSub1);
            BigNumber dQ = d.Remainder(
            qSub1);
            BigNumber qInv = q.ModInverse(
            p);
            return new KeyPair(new RsaPublicKey(false, e, n), new RsaKeyBlob(n, e, d, p, q, dP, dQ, qInv));
        }
    }
    
    internal class RandomBitSource {
        private System.Security.Cryptography.RNGCryptoServiceProvider rng;
        
        private int bitLength;
        
        internal RandomBitSource(System.Security.Cryptography.RNGCryptoServiceProvider rng, 
            int bitLength) {
            if (rng == null) {
                throw new System.ArgumentNullException(
                StringPool.DecodeString(
                12449));
            }
            if (bitLength < 1) {
                throw new System.ArgumentException(
                StringPool.DecodeString(
                12462), 
                StringPool.DecodeString(
                12529));
            }
            this.rng = rng;
            this.bitLength = bitLength;
        }
        internal System.Security.Cryptography.RNGCryptoServiceProvider Rng {
            get {
                return rng;
            }
        }
        internal int BitLength {
            get {
                return bitLength;
            }
        }
    }
    
    internal sealed class PrimeSource : RandomBitSource {
        private readonly BigNumber candidateModulus;
        
        private readonly int certainty;
        
        /// <summary>
        /// GenerateKeyPair reads CandidateModulus as the public exponent e.
        /// </summary>
        internal PrimeSource(BigNumber candidateModulus, 
            System.Security.Cryptography.RNGCryptoServiceProvider rng, 
            int bitLength, 
            int certainty) : 
                base(rng, bitLength) {
            this.candidateModulus = candidateModulus;
            this.certainty = certainty;
        }
        internal BigNumber CandidateModulus {
            get {
                return candidateModulus;
            }
        }
        internal int Certainty {
            get {
                return certainty;
            }
        }
    }
}
