/*
 * Offers two static helpers: one returns the MD5 digest of a password's ASCII bytes, decoded as an
 * ASCII string; the other builds a random password from a fixed character set using a
 * cryptographic random generator.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Tools
{
    public sealed class Security
    {
        public static string HashPassword(string passWord)
        {
            var md5 = new MD5CryptoServiceProvider();
            byte[] data = Encoding.ASCII.GetBytes(passWord);
            data = md5.ComputeHash(data);
            return Encoding.ASCII.GetString(data);
        }

        public static string CreateRandomPassword(int passwordLength)
        {
            const string allowedChars = "abcdefgijkmnopqrstwxyzABCDEFGHJKLMNPQRSTWXYZ";
            char[] chars = new char[passwordLength];

            using (var rng = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < passwordLength; i++)
                {
                    rng.GetBytes(buffer);
                    // Each character uses four fresh random bytes, read as an unsigned integer and
                    // reduced modulo the length of the set.
                    chars[i] = allowedChars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)allowedChars.Length)];
                }
            }

            return new string(chars);
        }
    }
}
