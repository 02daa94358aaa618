using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES (CBC, the key also as IV, PKCS7) to Base64; the server decrypts with the same key.
/// </summary>
public class Security
{
	public static string EncryptDES(string data, string key)
	{
		byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
		using (DES des = DES.Create())
		{
			ICryptoTransform enc = des.CreateEncryptor(keyBytes, keyBytes);
			byte[] input = Encoding.UTF8.GetBytes(data);
			return Convert.ToBase64String(enc.TransformFinalBlock(input, 0, input.Length));
		}
	}
}
