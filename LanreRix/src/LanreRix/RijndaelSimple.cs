using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace LanreRix
{
	//****************************************************************************
	// RijndaelSimple
	// description: Encrypting and decrypting strings
	//****************************************************************************
	public class RijndaelSimple
	{
		/// <summary>
		/// Encrypt a string using RijndaelManaged encryptor.
		/// </summary>
		/// <param name="plainText">String to be encrypted</param>
		/// <param name="passPhrase">Password to encrypt with</param>
		/// <param name="saltValue">Salt to encrypt with</param>
		/// <param name="hashAlgorithm">Can be either SHA1 or MD5</param>
		/// <param name="passwordIterations">Number of iterations to do</param>
		/// <param name="initVector">Needs to be 16 ASCII characters long</param>
		/// <param name="keySize">Can be 128, 192, or 256</param>
		/// <returns>An encrypted string</returns>
		//************************************************************************
		public static string Encrypt(string plainText, string passPhrase, string saltValue, 
									string hashAlgorithm, int passwordIterations, string initVector, 
									int keySize)
		{
			// Convert strings into byte arrays using the system default encoding.

			byte[] initVectorBytes = 
				System.Text.Encoding.Default.GetBytes (initVector); 
			byte[] saltValueBytes = 
				System.Text.Encoding.Default.GetBytes (saltValue); 
			byte[] plainTextBytes = 
				System.Text.Encoding.Default.GetBytes (plainText); 

			// First, we must create a password, from which the key will be derived.
			// This password will be generated from the specified passphrase and 
			// salt value. The password will be created using the specified hash 
			// algorithm. Password creation can be done in several iterations.
			
			PasswordDeriveBytes password = new PasswordDeriveBytes (passPhrase, 
				saltValueBytes, hashAlgorithm, passwordIterations);
			
			// Use the password to generate pseudo-random bytes for the encryption
			// key. Specify the size of the key in bytes (instead of bits).
			
			byte[] keyBytes = password.GetBytes (keySize / 8);

			// Create uninitialized Rijndael encryption object.
			
			RijndaelManaged symmetricKey = new RijndaelManaged ();

			symmetricKey.Mode=CipherMode.CBC;

			// It is reasonable to set encryption mode to Cipher Block Chaining
			// (CBC). Use default options for other symmetric key parameters.
			
			// Generate encryptor from the existing key bytes and initialization 
			// vector. Key size will be defined based on the number of the key 
			// bytes.
			
			ICryptoTransform encryptor = symmetricKey.CreateEncryptor (keyBytes, 
				initVectorBytes);
			
			// Define memory stream which will be used to hold encrypted data.
			
			MemoryStream memoryStream = new MemoryStream ();
			
			// Define cryptographic stream (always use Write mode for encryption).
			
			CryptoStream cryptoStream = new CryptoStream (memoryStream, 
				encryptor, CryptoStreamMode.Write);
			
			// Start encrypting.
			
			cryptoStream.Write (plainTextBytes, 0, plainTextBytes.Length);
			
			// Finish encrypting.
			
			cryptoStream.FlushFinalBlock ();

			// Convert our encrypted data from a memory stream into a byte array.
			
			byte[] cipherTextBytes = memoryStream.ToArray ();

			// Close both streams.
			
			memoryStream.Close ();
			cryptoStream.Close ();

			// Convert encrypted data into a base64-encoded string.
			
			string c1 = Convert.ToBase64String (cipherTextBytes);

			return c1;


		}
		//************************************************************************
		// Decrypt
		// Decrypt a string using RijndaelManaged encryptor.
		// cipherText: Base64 encrypted string
		// <param name="passPhrase">Password to decrypt with</param>
		// <param name="saltValue">Salt to decrypt with</param>
		// <param name="hashAlgorithm">Can be either SHA1 or MD5</param>
		// <param name="passwordIterations">Number of iterations to do</param>
		// <param name="initVector">Needs to be 16 bytes long</param>
		// <param name="keySize">Can be 128, 192, or 256</param>
		// <returns>A decrypted string</returns>
		//************************************************************************
		public static string Decrypt (string cipherText, string passPhrase, 
			string saltValue, string hashAlgorithm, int passwordIterations, 
			string initVector, int keySize)
		{
			// Convert strings defining encryption key characteristics into byte
			// arrays using the system default encoding.

             
			byte[] initVectorBytes = 
				System.Text.Encoding.Default.GetBytes (initVector); 
			byte[] saltValueBytes = 
				System.Text.Encoding.Default.GetBytes (saltValue); 
			
			// Convert our ciphertext into a byte array.
			
			byte[] cipherTextBytes = Convert.FromBase64String (cipherText);
			
			// First, we must create a password, from which the key will be 
			// derived. This password will be generated from the specified 
			// passphrase and salt value. The password will be created using
			// the specified hash algorithm. Password creation can be done in
			// several iterations.
			
			PasswordDeriveBytes password = new PasswordDeriveBytes (passPhrase, 
				saltValueBytes, hashAlgorithm, passwordIterations);

			// Use the password to generate pseudo-random bytes for the encryption
			// key. Specify the size of the key in bytes (instead of bits).
			
			byte[] keyBytes = password.GetBytes (keySize / 8);

			// Create uninitialized Rijndael encryption object.
			
			RijndaelManaged symmetricKey = new RijndaelManaged ();

			symmetricKey.Mode=CipherMode.CBC;
			
			// It is reasonable to set encryption mode to Cipher Block Chaining
			// (CBC). Use default options for other symmetric key parameters.

			// Generate decryptor from the existing key bytes and initialization 
			// vector. Key size will be defined based on the number of the key 
			// bytes.
			
			ICryptoTransform decryptor = 
				symmetricKey.CreateDecryptor (keyBytes, initVectorBytes);

			// Define memory stream which will be used to hold encrypted data.
			
			MemoryStream memoryStream = new MemoryStream (cipherTextBytes);

			// Define cryptographic stream (always use Read mode for decryption).


			CryptoStream cryptoStream = 
				new CryptoStream (memoryStream, decryptor, CryptoStreamMode.Read);

			// Since at this point we don't know what the size of decrypted data
			// will be, allocate the buffer long enough to hold ciphertext;
			// plaintext is never longer than ciphertext.
			
			byte[] plainTextBytes = new byte [cipherTextBytes.Length];

			// Start decrypting; a read may return less than asked, so read until the end.
			
			int decryptedByteCount = 0, readByteCount;
			while ((readByteCount = cryptoStream.Read (plainTextBytes, decryptedByteCount, 
				plainTextBytes.Length - decryptedByteCount)) > 0)
				decryptedByteCount += readByteCount;
			
			// Close both streams.
			
			memoryStream.Close ();
			cryptoStream.Close ();

			// Convert decrypted data into a string using the system default
			// encoding.
			
			string plainText = 
				System.Text.Encoding.Default.GetString 
				(plainTextBytes, 
			        0, 
					decryptedByteCount);

			// Return decrypted string.   
			
			return plainText;
		}
	}
}
