using System.Text.RegularExpressions;
using UnityEngine;

public partial class StringHelper
{
	/// <summary>
	/// Reads the three numbers of the first match of strPattern, e.g. "ps(1#2.5#-3)" for the
	/// position pattern. False, with a zero vector, when there is no match or a number is bad.
	/// </summary>
	private static bool String2Vector(string strPattern, string str, out Vector3 vec)
	{
		vec = Vector3.zero;
		if (string.IsNullOrEmpty(str))
			return false;

		Match kMatch = Regex.Match(str, strPattern);
		if (!kMatch.Success)
			return false;

		float x, y, z;
		if (!float.TryParse(kMatch.Groups[1].Value, out x) || !float.TryParse(kMatch.Groups[2].Value, out y) || !float.TryParse(kMatch.Groups[3].Value, out z))
			return false;

		vec = new Vector3(x, y, z);
		return true;
	}
}
