/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the digest as lowercase hex, with each byte
 * padded to two digits, giving 32 characters.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System;

public class StaticUtilities {
		
	public static string Md5Sum(string strToEncrypt)
	{
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
		
		// hash bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();  
		byte[] hashBytes = md5.ComputeHash(bytes);

		string hashString = "";
		
		for (int i = 0; i < hashBytes.Length; i++)
		{
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
		
		return hashString.PadLeft(32, '0');
	}

}
