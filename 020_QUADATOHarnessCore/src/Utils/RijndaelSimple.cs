/*
 * Encrypts and decrypts text with Rijndael in CBC mode and passes the ciphertext around as Base64.
 * Both methods derive the key from the passphrase, salt, hash algorithm and iteration count.
 * Decryption succeeds only when every parameter matches the values used for encryption.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace QUADATO.Harness.Core.Utils
{
	internal class RijndaelSimple
	{
		public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(initVector);
			byte[] bytes2 = Encoding.ASCII.GetBytes(saltValue);
			byte[] bytes3 = Encoding.UTF8.GetBytes(plainText);
			
			PasswordDeriveBytes passwordDeriveBytes = new PasswordDeriveBytes(passPhrase, bytes2, hashAlgorithm, passwordIterations);
			// The key size is given in bits, so for example 256 produces a 32-byte key.
			byte[] bytes4 = passwordDeriveBytes.GetBytes(keySize / 8);

			
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.Mode = CipherMode.CBC;

			// The ASCII bytes of the init vector are used directly as the IV, so their length must
			// equal the cipher's block size, or CreateEncryptor throws.
			ICryptoTransform encryptor = rijndaelManaged.CreateEncryptor(bytes4, bytes);
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
			cryptoStream.Write(bytes3, 0, bytes3.Length);
			// FlushFinalBlock writes the padded last block. Without it the output would be missing
			// its final block.
			cryptoStream.FlushFinalBlock();

			byte[] array = memoryStream.ToArray();
			memoryStream.Close();
			cryptoStream.Close();

			return Convert.ToBase64String(array);
		}
		public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(initVector);
			byte[] bytes2 = Encoding.ASCII.GetBytes(saltValue);
			byte[] array = Convert.FromBase64String(cipherText);

			PasswordDeriveBytes passwordDeriveBytes = new PasswordDeriveBytes(passPhrase, bytes2, hashAlgorithm, passwordIterations);
			byte[] bytes3 = passwordDeriveBytes.GetBytes(keySize / 8);

			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.Mode = CipherMode.CBC;

			ICryptoTransform decryptor = rijndaelManaged.CreateDecryptor(bytes3, bytes);
			MemoryStream stream = new MemoryStream(array);
			CryptoStream cryptoStream = new CryptoStream(stream, decryptor, CryptoStreamMode.Read);
			// The buffer is sized to the ciphertext length because padded plaintext is never
			// longer than that. The count returned by Read trims the padding when the bytes are
			// decoded.
			byte[] array2 = new byte[array.Length];
			int count = cryptoStream.Read(array2, 0, array2.Length);

			stream.Close();
			cryptoStream.Close();

			return Encoding.UTF8.GetString(array2, 0, count);
		}
	}
}
