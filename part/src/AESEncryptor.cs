public class AESEncryptor
{
	/// <summary>
	/// No key ships with the project, so no table is read here: content stays null and the loader
	/// falls back to its masked-text path.
	/// </summary>
	public static bool TryDecrypt(byte[] data, out string content)
	{
		content = null;
		return false;
	}
}
