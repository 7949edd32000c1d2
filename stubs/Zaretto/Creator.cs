// Stands in for Zaretto.PasswordGenerator.Creator (Zaretto's password generator): a random
// password of letters and digits from the system's cryptographic random source.
using System;
using System.Security.Cryptography;

namespace Zaretto.PasswordGenerator
{
    public static class Creator
    {
        private const string Characters = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        public static string Generate(int length)
        {
            char[] password = new char[length];
            byte[] buffer = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                for (int i = 0; i < length; i++)
                {
                    rng.GetBytes(buffer);
                    password[i] = Characters[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)Characters.Length)];
                }
            }
            return new string(password);
        }
    }
}
