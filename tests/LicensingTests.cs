/*
 * Three independent tests cover licensing, key round trips and settings parsing. The licence test
 * clears any stored licence before and after it runs, so every run starts and ends with none. The
 * key test builds a key pair and serialises its fields with KeyBytes into the byte layout the
 * cipher reads. It then checks that data encrypted with the public key decrypts back to the same
 * bytes with the private one.
 */
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using Support;
using Tools;
using Xunit;

namespace Tests
{
    public class LicensingTests
    {
        [Fact]
        public void LicensingRefusesWithoutAndWithASavedTrialLicence()
        {
            // Clears the store first, so a licence left by an earlier run can't change what the
            // first Licensing finds.
            Licensing.RemoveLicence();
            try
            {
                using (IDataLayer layer = DataLayerTests.NewDataLayer())
                using (UnitOfWork uow = new UnitOfWork(layer))
                {
                    // No licence: the trial licence is saved and the licence server refuses it.
                    Assert.False(new Licensing(uow, true).IsValid);
                    // The saved trial licence was never validated, so it stays invalid.
                    Licensing licensing = new Licensing(uow, false);
                    Assert.False(licensing.IsValid);
                    Assert.Equal("NotValidated", licensing.ErrorMessage);
                }
            }
            finally
            {
                // In finally so the trial licence saved during the test is removed even when an
                // assertion fails.
                Licensing.RemoveLicence();
            }
        }

        [Fact]
        public void GeneratedKeyPairRoundTripsDataThroughEncryptAndDecrypt()
        {
            KeyPair pair = SymmetricCipher.CreateKey(512);
            RsaPublicKey publicKey = (RsaPublicKey)pair.PublicKey;
            RsaKeyBlob privateKey = (RsaKeyBlob)pair.PrivateKey;
            // 25 characters repeated 8 times gives 200 bytes, longer than the 64-byte modulus of a
            // 512-bit key.
            byte[] data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("STOREID=3#STORENAME=Main#", 8)));
            // Public key bytes start with 0 and carry exponent then modulus; the private key bytes
            // below start with 1 and carry eight fields.
            byte[] encrypted = SymmetricCipher.Encrypt(data, KeyBytes(0, publicKey.Exponent, publicKey.Modulus));
            Assert.Equal(data, SymmetricCipher.Decrypt(encrypted, KeyBytes(1, privateKey.Modulus, privateKey.PublicExponent,
                privateKey.Exponent, privateKey.P, privateKey.Q, privateKey.DP, privateKey.DQ, privateKey.QInv)));
        }

        [Fact]
        public void SplitPairsReadsTheLastItemWhole()
        {
            // "~`" is read as a literal backtick, not a separator, so "key`a~`b" yields two items
            // with "a`b" last.
            Assert.Equal(new[] { "key", "a`b" }, SettingsStore.SplitPairs("key`a~`b").Cast<string>());
            // The marker in place of a value comes back as an empty string.
            Assert.Equal(new[] { "key", "" }, SettingsStore.SplitPairs("key`EMPTY_VALUE_MARKER").Cast<string>());
        }

        /// <summary>
        /// Key bytes as RsaPublicKey.Deserialize (first byte 0) and RsaKeyBlob.Deserialize read them.
        /// </summary>
        private static byte[] KeyBytes(byte first, params BigNumber[] fields)
        {
            byte[] buffer = new byte[4096];
            buffer[0] = first;
            // Fields start at offset 3, leaving bytes 1 and 2 zero after the type byte.
            int offset = 3;
            foreach (BigNumber field in fields)
            {
                // WriteField returns the offset just past what it wrote, so each field follows the
                // previous one and the final offset is the used length.
                offset = RsaPublicKey.WriteField(field.ToByteArrayUnsigned(), buffer, offset);
            }
            // Trims the 4096-byte working buffer to the bytes actually written.
            System.Array.Resize(ref buffer, offset);
            return buffer;
        }
    }
}
