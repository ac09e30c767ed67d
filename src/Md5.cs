using System;
using System.Security.Cryptography;
using System.Text;

public class Md5 {
	
	// The MD5 of the UTF-8 text as 32 lower-case hex digits, the hash the score server checks
	public static string Md5Sum (string strToHash)
	{
		return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(strToHash)));
	}
}
