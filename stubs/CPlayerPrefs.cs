// Small working replacement for the encrypted prefs library: ints kept in the engine's PlayerPrefs,
// AES-encrypted while Rijndael is on and as plain text while it is off.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using ZKWCryptoPlayerPrefs;

public static class CPlayerPrefs
{
	static bool rijndael;

	public static void useRijndael(bool use)
	{
		rijndael = use;
	}

	public static int GetInt(string key, int defaultValue)
	{
		string value = PlayerPrefs.GetString(key, null);
		return value == null ? defaultValue : int.Parse(rijndael ? Crypto.Decrypt(value) : value);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetString(key, rijndael ? Crypto.Encrypt(value.ToString()) : value.ToString());
	}
}

namespace ZKWCryptoPlayerPrefs
{
	public static class Crypto
	{
		static readonly byte[] iv = new byte[16];
		static readonly Aes aes = Create();

		static Aes Create()
		{
			var aes = Aes.Create();
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes("CPlayerPrefs"));
			return aes;
		}

		public static string Encrypt(string text) => Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv));

		public static string Decrypt(string text) => Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), iv));
	}
}
