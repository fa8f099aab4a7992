/*
 * Gives the MD5 of a string's UTF-8 bytes as 32 lowercase hex characters, two per byte, for the
 * leaderboard request's hash.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;

public class MD5Test
{
	public static string Md5Sum(string strToEncrypt)
	{
		byte[] hashBytes = MD5.Create().ComputeHash(new UTF8Encoding().GetBytes(strToEncrypt));
		string hashString = "";
		for (int i = 0; i < hashBytes.Length; i++)
		{
			hashString += hashBytes[i].ToString("x2");
		}
		return hashString;
	}
}
