/*
 * Wraps a lazily created CipherEngine behind an initialize-then-transform interface, and adds
 * static helpers that generate a key pair or encrypt or decrypt a whole byte array. Encrypt and
 * Decrypt choose a key parser from the key's first byte, initialize a fresh instance in the
 * matching direction, then feed the data through in chunks of the engine's block size and join the
 * outputs. Initialize must run before the other instance members, since the engine exists only
 * after it.
 */
using System;
using System.Collections;
using System.Security.Cryptography;

namespace Support
{
	internal sealed class SymmetricCipher
	{
		private CipherEngine engine;

		public SymmetricCipher()
		{
		}

		internal string ProviderName
		{
			get
			{
				return "raÕp?K";
			}
		}

		/// <summary>
		/// Repeated calls reuse the same engine and only re-initialize it with the new direction
		/// and key.
		/// </summary>
		internal void Initialize(bool forEncryption, CipherKey key)
		{
			if (engine == null)
			{
				engine = new CipherEngine();
			}
			engine.Initialize(forEncryption, key);
		}

		internal int GetBlockSize()
		{
			return engine.GetBlockSize();
		}

		internal int GetKeySize()
		{
			return engine.GetKeySize();
		}

		internal byte[] TransformBlocks(byte[] input, int offset, int length)
		{
			if (engine == null)
			{
				throw new InvalidOperationException("¯ó?ú5wÃÀõï±Ý5ýãõÉ8KÝ+ñ4Ê#Ì0?8Ê9«?>ÉÑÒ?Ò¶1Ä?´<â´3¾0À");
			}
			// The slice is converted to the engine's input form, transformed as a single block,
			// and converted back to bytes.
			return engine.ConvertOutput(engine.TransformBlock(engine.ConvertInput(input, offset, length)));
		}

		internal static KeyPair CreateKey(int strength)
		{
			var
				generator = new RsaKeyGenerator();
			generator.Configure(
				new RandomBitSource(new
					RNGCryptoServiceProvider(), strength));
			KeyPair
				keyPair = generator.GenerateKeyPair();
			return keyPair;
		}

		
		internal static byte[] Encrypt(byte[] data, byte[] key)
		{
			SymmetricCipher cipher = new SymmetricCipher();
			CipherKey cipherKey;
			// A leading zero byte selects the public-key format and any other first byte the
			// key-blob format; an empty key throws here.
			if (key[0] == 0)
			{
				cipherKey
					= RsaPublicKey.Deserialize(key);
			}
			else
			{
				cipherKey
					= RsaKeyBlob.Deserialize(
						key);
			}
			cipher.Initialize(true, cipherKey
				);
			int num = cipher.GetBlockSize();
			ArrayList arrayList = new ArrayList();
			int i = 0;
			// With block size 64 and 150 bytes of data, chunks start at 0, 64 and 128 with counts
			// 64, 64 and 22; empty data yields an empty array.
			while (i < data.Length)
			{
				int count = Math.Min(num, data.Length - i);
				arrayList.AddRange(cipher.TransformBlocks(
					data, i, count));
				i += num;
			}
			return (byte[]) arrayList.ToArray(typeof(byte));
		}

	internal static byte[] Decrypt(byte[] data, byte[] key)
		{
			SymmetricCipher cipher = new SymmetricCipher();
			CipherKey cipherKey;
			if (key[0] == 0)
			{
				cipherKey
					= RsaPublicKey.Deserialize(key);
			}
			else
			{
				cipherKey
					= RsaKeyBlob.Deserialize(
						key);
			}
			cipher.Initialize(false, cipherKey
				);
			// The chunk size is the block size the engine reports after being set up for
			// decryption.
			int num = cipher.GetBlockSize();
			ArrayList arrayList = new ArrayList();
			int i = 0;
			while (i < data.Length)
			{
				int count = Math.Min(num, data.Length - i);
				arrayList.AddRange(cipher.TransformBlocks(
					data, i, count));
				i += num;
			}
			return (byte[]) arrayList.ToArray(typeof(byte));
		}


	}
}
