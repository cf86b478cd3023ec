using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using UnityEngine;
/* This file contains common functions and objects that are used in all the 
 * scenes. this file also contains the code to store key values with a hash
 * into a created file and read them back from that file, and to encrypt
 * and decrypt a value.
 */
public class DBCommon{

		#region Fields

		//md5 HASH secret key that is common to the all the scenes.
		private static string md5SecretKey = "YOUR_HASH_SECRET";
		//creating file path
		private static string path = Application.persistentDataPath + "/Score.bin";

		//PASSPHRASE
		private static readonly string PasswordHash = "YOUR_PASSPHRASE";
		//Salt Key
		private static readonly string SaltKey = "YOUR_SALT_KEY";
		//Vector Initialization
		private static readonly string VIKey = "0000000000000000";
		#endregion

		#region MethodName:WriteDictionary
		//Write the key and value to the file
		public static void WriteDictionary (Dictionary<string, string> dictionary, 
		                             string path)
	{
		// FileMode.Create truncates the file, so the whole dictionary is rewritten on every put.
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Open (path, FileMode.Create);
		bf.Serialize (file, dictionary);
		file.Close ();
	}
		#endregion

		#region MethodName:ReadDictionary
		//read key value from dictionary file
		public static Dictionary<string, string> ReadDictionary (string path)
	{
		// Stays null when the file is missing. Callers must check for this.
		Dictionary<string, string> dictionary = null;
		if (File.Exists (path)) {
			BinaryFormatter bf = new BinaryFormatter ();
			// Restricts which types the file may contain. A file holding anything else throws
			// SerializationException, and GetValue and PutValue do not catch it.
			bf.Binder = new DictionaryBinder ();
			// Closed also when the file is refused, so a later write can open it.
			using (FileStream file = new FileStream (path, FileMode.Open, FileAccess.Read)) {
				dictionary = (Dictionary<string, string>)bf.Deserialize (file);
			}
				}
		return dictionary;
	}
		#endregion

		#region DictionaryBinder
		//only lets the string dictionary types be read back from the file
		private sealed class DictionaryBinder : SerializationBinder
	{
		/// <summary>
		/// Returning null lets the formatter resolve the permitted type by itself.
		/// </summary>
		public override Type BindToType (string assemblyName, string typeName)
		{
			if (assemblyName.StartsWith ("mscorlib") &&
			    (typeName == "System.String" || typeName.StartsWith ("System.Collections.Generic."))) {
				return null;
			}
			throw new SerializationException ("Unexpected type in file: " + typeName);
		}
	}
		#endregion

		#region MethodName:GetValue
		//Returns value for passed key value. This is MD5 hash returned key value only
	public static string GetValue (string key)
	{
			Dictionary<string, string> dictionary = ReadDictionary (path);
			// An empty result means the key was never stored. Instructions relies on this to seed
			// a default.
			if (dictionary == null || !dictionary.ContainsKey (key) || !dictionary.ContainsKey (key + "Hash")) {
				return string.Empty;
			}
			if (string.IsNullOrEmpty(dictionary[key])) {
				return "0";
			}
			// A hash mismatch means the value was not written by PutValue. It reads as "0", the
			// same as an empty value. The comparison is case-sensitive against the uppercase hex
			// from CalculateMD5Hash.
			if (CalculateMD5Hash(dictionary[key] + md5SecretKey) == dictionary[key + "Hash"]) {
					return dictionary[key];
				}
				return "0";
	}
		#endregion

		#region MethodName:PutValue
		//puts value for corresponding key value. This is MD5 hash stored key value and pair
		public static void PutValue (string key, string value)
	{
			Dictionary<string, string> dictionary = null;
			if (File.Exists (path)) {
				dictionary = ReadDictionary (path);
			} else {
				dictionary = new Dictionary<string, string> ();
			}
			if (dictionary.ContainsKey (key)) {
				dictionary [key] = value;
			} else {
				dictionary.Add (key, value);
			}
			// Each value is paired with its hash under key + "Hash" in the same dictionary. For
			// example, "Sound" uses both "Sound" and "SoundHash".
			if (dictionary.ContainsKey (key + "Hash")) {
				dictionary [key + "Hash"] = CalculateMD5Hash (value + md5SecretKey);
			} else {
				dictionary.Add (key + "Hash", CalculateMD5Hash (value + md5SecretKey));
			}
			WriteDictionary (dictionary, path);
		}
		#endregion

		#region MethodName:Encrypt
		//Encryption 
	public static string Encrypt(string plainText)
	{
		byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

		// Rfc2898DeriveBytes is PBKDF2. It yields the same 32-byte key for every call, so Decrypt
		// can derive it again.
		var password = new Rfc2898DeriveBytes(PasswordHash, Encoding.ASCII.GetBytes(SaltKey));
		byte[] keyBytes = password.GetBytes(256/8);
		// Zero padding fills the last 16-byte block with zero bytes. A 5-byte input gives 16
		// cipher bytes, which is 24 Base64 characters.
		var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC, Padding = PaddingMode.Zeros};
		var encryptor = symmetricKey.CreateEncryptor(keyBytes, Encoding.ASCII.GetBytes(VIKey));

		byte[] cipherTextBytes;

		using(var memoryStream = new MemoryStream())
		{
			using(var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
			{
				cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
				// FlushFinalBlock must come before ToArray, or the last block is left out.
				cryptoStream.FlushFinalBlock();
				cipherTextBytes = memoryStream.ToArray();
				cryptoStream.Close();
			}
			memoryStream.Close();
		}
		return Convert.ToBase64String(cipherTextBytes);
	}
		#endregion

		#region MethodName:Decrypt
		//Decryption
	public static string Decrypt(string encryptedText)
	{
		try {
						byte[] cipherTextBytes = Convert.FromBase64String (encryptedText);
						byte[] keyBytes = new Rfc2898DeriveBytes (PasswordHash, Encoding.ASCII.GetBytes (SaltKey)).GetBytes (256 / 8);
						var symmetricKey = new RijndaelManaged () { Mode = CipherMode.CBC, Padding = PaddingMode.None };

						var decryptor = symmetricKey.CreateDecryptor (keyBytes, Encoding.ASCII.GetBytes (VIKey));
						var memoryStream = new MemoryStream (cipherTextBytes);
						var cryptoStream = new CryptoStream (memoryStream, decryptor, CryptoStreamMode.Read);
						// The buffer can match the cipher length because PaddingMode.None strips
						// nothing. The padding zeros are trimmed off the string instead, so plain
						// text that really ends in '\0' loses those characters.
						byte[] plainTextBytes = new byte[cipherTextBytes.Length];

						int decryptedByteCount = cryptoStream.Read (plainTextBytes, 0, plainTextBytes.Length);
						memoryStream.Close ();
						cryptoStream.Close ();
						return Encoding.UTF8.GetString (plainTextBytes, 0, decryptedByteCount).TrimEnd ("\0".ToCharArray ());
				} catch (FormatException) {
						// Only malformed Base64 returns empty. Other failures reach the caller.
						return string.Empty;
				}
	}
		#endregion

		#region MethodName:CalculateMD5Hash
		//md5 Hash calculation
	public static string CalculateMD5Hash (string input)
	{
		// step 1, calculate MD5 hash from input
		MD5 md5 = System.Security.Cryptography.MD5.Create ();
		// ASCII maps every non-ASCII character to '?', so values that differ only in such
		// characters get the same hash.
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes (input);
		byte[] hash = md5.ComputeHash (inputBytes);
		
		// step 2, convert byte array to hex string
		StringBuilder sb = new StringBuilder ();
		for (int i = 0; i < hash.Length; i++) {
						// "X2" gives two uppercase hex digits per byte, so 16 MD5 bytes become 32
						// characters.
						sb.Append (hash [i].ToString ("X2"));
				}
		return sb.ToString ();
	}
		#endregion
}
