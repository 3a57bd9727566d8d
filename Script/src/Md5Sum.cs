/*
 * Computes MD5 digests of a UTF-8 string, a stream or a file and returns them as lowercase hex.
 * Each of the 16 hash bytes becomes two hex digits, so the result has 32 characters. For example,
 * byte 0x0A formats as "a" and is padded to "0a". GetMD5HashFromFile opens the file read-only,
 * hashes it through the FileStream overload and rethrows any failure as a plain Exception carrying
 * the original message text.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System;

public class Md5Sum
{
	public Md5Sum()
	{
	}

	public static string Calc(string input)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] buffer = encoding.GetBytes(input);
		MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
		byte[] inArray = provider.ComputeHash(buffer);
		string str = string.Empty;
		for (int i = 0; i < inArray.Length; i++)
		{
			str = str + Convert.ToString(inArray[i], 0x10).PadLeft(2, '0');
		}
		// With two digits per byte, the string is already 32 characters long, so this padding
		// leaves it unchanged.
		return str.PadLeft(0x20, '0');
	}

	public static string Calc(FileStream fileStream)
	{
		MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
		byte[] inArray = provider.ComputeHash(fileStream);
		string str = string.Empty;
		for (int i = 0; i < inArray.Length; i++)
		{
			str = str + Convert.ToString(inArray[i], 0x10).PadLeft(2, '0');
		}
		return str.PadLeft(0x20, '0');
	}

	public static string Calc(Stream fileStream)
	{
		MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
		byte[] inArray = provider.ComputeHash(fileStream);
		string str = string.Empty;
		for (int i = 0; i < inArray.Length; i++)
		{
			str = str + Convert.ToString(inArray[i], 0x10).PadLeft(2, '0');
		}
		return str.PadLeft(0x20, '0');
	}

	public static string GetMD5HashFromFile(string fileName)
	{
		try
		{
			FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			string str = Calc(stream);
			stream.Close();
			return str;
		}
		catch (Exception exception)
		{
			throw new Exception("GetMD5HashFromFile() fail,error:" + exception.Message);
		}
	}
}
