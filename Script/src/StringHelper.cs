/*
 * Helpers for UI text. They wrap text in NGUI colour tags built from config-table colours or raw
 * RGBA values, shorten numbers or add thousands separators, and guard string.Format. They also
 * read transform values from a string of tagged triples such as ps(x#y#z), where each String2*
 * method hands its pattern to String2Vector.
 */
using UnityEngine;

public partial class StringHelper
{
	/// <summary>
	/// Each pattern matches a two-letter tag followed by three '#'-separated fields in parentheses,
	/// captured as groups 1 to 3.
	/// </summary>
	private static string POSITION_PATTERN = @"ps\(([^#]+)#([^#]+)#([^#]+)\)";
	private static string LOCAL_POSITION_PATTERN = @"lp\(([^#]+)#([^#]+)#([^#]+)\)";
	private static string ROTATION_PATTERN = @"rt\(([^#]+)#([^#]+)#([^#]+)\)";
	private static string LOCAL_ROTATION_PATTERN = @"lr\(([^#]+)#([^#]+)#([^#]+)\)";
	private static string LOCAL_SCALE_PATTERN = @"ls\(([^#]+)#([^#]+)#([^#]+)\)";

	/// <summary>
	/// 数字简写对应的数轴,和数字简写对应的字符串
	/// </summary>
	private static long[] m_numberShorthandInterval = { 100000000000L, 100000000L, 100000L };
	/// <summary>
	/// Thresholds run from largest to smallest so NumberShorthand takes the biggest one the number
	/// reaches. Each threshold pairs with the suffix at the same index, so both arrays must keep
	/// the same length.
	/// </summary>
	private static string[] m_numberShorthandStr = { "g", "m", "k" };

	/// <summary>
	/// 通用返回颜色方法，返回的颜色值是策划统一配表，不在各系统方法里定义
	/// </summary>
	/// <param name="eColor">字段ID</param>
	/// <param name="strContent">输入字符串消息</param>
	/// <param name="strFinalContent">返回字符串消息</param>
	/// <returns></returns>
	public static Color GetNormalColor(ENormalColor eColor, string strContent, out string strFinalContent)
	{
        // The four nation values share one lookup whose table id is the enum value minus 100,
        // while the Zei value below is looked up unchanged. A missing row leaves the text untagged
        // and returns white.
        switch (eColor)
        {
            case ENormalColor.ENC_Nation_Wei:
            case ENormalColor.ENC_Nation_Shu:
            case ENormalColor.ENC_Nation_Wu:
            case ENormalColor.ENC_Nation_Qun:
                {
                    strFinalContent = strContent;
                    CSVCupCountryFaction.Item kFaction = CSVCupCountryFaction.Instance().GetItem((int)eColor - 100);
                    if (kFaction != null)
                    {
                        // Each channel is converted to hex and padded to two digits, so the NGUI
                        // colour tag is always six characters.
                        string strHeader = "[" + System.Convert.ToString(kFaction.nTextColor[0], 16).PadLeft(2, '0') + System.Convert.ToString(kFaction.nTextColor[1], 16).PadLeft(2, '0') + System.Convert.ToString(kFaction.nTextColor[2], 16).PadLeft(2, '0') + "]";
                        strFinalContent = strHeader + strContent + "[-]";
                        // The returned Color comes from the separate nColor entry, which includes
                        // alpha, so it can differ from the tag colour.
                        return new Color(kFaction.nColor[0] / 255.0f, kFaction.nColor[1] / 255.0f, kFaction.nColor[2] / 255.0f, kFaction.nColor[3] / 255.0f);
                    }
                    else
                    {
                        return new Color(1.0f, 1.0f, 1.0f);
                    }
                }
            case ENormalColor.ENC_CC_Nation_Zei:
                {
                    strFinalContent = strContent;
                    CSVCupCountryFaction.Item kFaction = CSVCupCountryFaction.Instance().GetItem((int)eColor);
                    if (kFaction != null)
                    {
                        string strHeader = "[" + System.Convert.ToString(kFaction.nTextColor[0], 16).PadLeft(2, '0') + System.Convert.ToString(kFaction.nTextColor[1], 16).PadLeft(2, '0') + System.Convert.ToString(kFaction.nTextColor[2], 16).PadLeft(2, '0') + "]";
                        strFinalContent = strHeader + strContent + "[-]";
                        return new Color(kFaction.nColor[0] / 255.0f, kFaction.nColor[1] / 255.0f, kFaction.nColor[2] / 255.0f, kFaction.nColor[3] / 255.0f);
                    }
                    else
                    {
                        return new Color(1.0f, 1.0f, 1.0f);
                    }
                }
            case ENormalColor.ENC_Red:
                {
                    strFinalContent = "[f64848]" + strContent + "[-]";
                    return new Color(246.0f / 255.0f, 72.0f / 255.0f, 72.0f / 255.0f);
                }
        }

		strFinalContent = strContent;
		return Color.white;
	}

	/// <summary>
	/// 支持一些特殊符号：中文，制表符，。等符号 UTF8格式
	/// </summary>
	/// <param name="str">原始ASSET TEXT</param>
	/// <returns>特殊符号编码转换</returns>
	public static string GetUTF_8(string str)
	{
		// Encodes with the platform's default encoding, then decodes those bytes as UTF-8, so the
		// result depends on Encoding.Default on the running system.
		System.Text.Encoding encode = System.Text.Encoding.Default;
        byte[] bytes = encode.GetBytes(str);
		return System.Text.Encoding.UTF8.GetString(bytes);
	}

	/// <summary>
	/// 获取字符串指定颜色的字符串格式
	/// </summary>
	/// <param name="content">配置字符串</param>
	/// <param name="colorRGBA">颜色RGBA排列序列</param>
	/// <param name="rgb">是否开启透明，否：带透明两位</param>
	/// <returns></returns>
	public static string GetRgbaTextStr(string content, int[] colorRGBA, bool rgb = false)
	{
		// Exactly four entries are required even when rgb asks for three; any other length returns
		// an empty string.
		if (colorRGBA.Length != 4)
		{
			return string.Empty;
		}

		string strColor = string.Empty;
		int rgbaSize = 4;

		if (rgb)
		{
			rgbaSize = 3;
		}

		for (int i = 0; i < rgbaSize; i++)
		{
			// Uppercase hex padded to two digits: {255, 128, 0, 255} gives "[FF8000FF]", or
			// "[FF8000]" with rgb set. A channel above 255 adds extra digits.
			string colorStr = colorRGBA[i].ToString("X");
			if (colorStr.Length < 2)
			{
				strColor += "0";
			}
			strColor += colorStr;
		}

		return "[" + strColor + "]" + content + "[-]";
	}

	/// <summary>
	/// 字符串格式化的安全接口，
	/// 如果format有异常直接返回format字符串
	/// </summary>
	/// <param name="format"></param>
	/// <param name="args"></param>
	/// <returns></returns>
	public static string SafeStringFormat(string format, params object[] args)
	{
		string result;
		try
		{
			// Any exception, such as a missing argument for a placeholder or a null format, is
			// caught, and the raw format string is returned instead.
			result = string.Format(format, args);
		}
		catch (System.Exception)
		{
            Debug.LogError("Format:" + format + " args count:" + (args!=null?args.Length:0));
            result = format;
		}
		return result;
	}

	/// <summary>
	/// 数字的简略格式 1W 1M 1G
	/// </summary>
	/// <param name="number"></param>
	/// <returns></returns>
	public static string NumberShorthand(long number)
	{
		int numIntervalSize = m_numberShorthandInterval.Length;
		int numStrSize = m_numberShorthandStr.Length;

		if (numIntervalSize != numStrSize)
		{
			return string.Empty;
		}

		for (int i = 0; i < numIntervalSize; i++)
		{
			if (m_numberShorthandInterval[i] <= number)
			{
				// Dividing by a hundredth of the threshold makes the threshold itself read as 100.
				// For 250000 the two larger thresholds are skipped, and integer division by 1000
				// gives "250k"; 123456789 gives "123m".
				number = number / (m_numberShorthandInterval[i] / 100);
				return (number + m_numberShorthandStr[i]);
			}
		}

		// Numbers below the smallest threshold, negatives included, are returned in full.
		return number.ToString();
	}

	/// <summary>
	/// 1,000这样的格式
	/// </summary>
	/// <param name="num"></param>
	/// <returns></returns>
	public static string NumberSpilt(long num)
	{
		string rv = num.ToString();
		// Going through decimal lets the custom format insert the current culture's group
		// separator; 1234567 becomes "1,234,567" where that separator is a comma.
		rv = decimal.Parse(rv).ToString("#,##0");

		return rv;
	}

	/// <summary>
	/// 解析transfrom信息
	/// </summary>
	/// <param name="t">transform</param>
	/// <param name="str">字符串</param>
	public static void SetTransform(Transform t, string str)
	{
		// Each String2* call searches the whole string, so tags may come in any order or be
		// absent, and absent tags leave their property untouched. Because local values are applied
		// after world ones, a string carrying both ps and lp ends with the lp value.
		Vector3 vec = new Vector3();
		if (StringHelper.String2Position(str, out vec))
		{
			t.position = vec;
		}

		vec = new Vector3();
		if (StringHelper.String2LocalPosition(str, out vec))
		{
			t.localPosition = vec;
		}

		vec = new Vector3();
		if (StringHelper.String2Rotation(str, out vec))
		{
			t.rotation = Quaternion.Euler(vec);
		}

		vec = new Vector3();
		if (StringHelper.String2LocalRotation(str, out vec))
		{
			t.localRotation = Quaternion.Euler(vec);
		}

		vec = new Vector3();
		if (StringHelper.String2LocalScale(str, out vec))
		{
			t.localScale = vec;
		}
	}
	
	/// <summary>
	/// 解析位置信息
	/// </summary>
	/// <param name="str"></param>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static bool String2Position(string str, out Vector3 vec)
	{
		return String2Vector(POSITION_PATTERN, str, out vec);
	}

	/// <summary>
	/// 解析本地位置信息
	/// </summary>
	/// <param name="str"></param>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static bool String2LocalPosition(string str, out Vector3 vec)
	{
		return String2Vector(LOCAL_POSITION_PATTERN, str, out vec);
	}

	/// <summary>
	/// 解析旋转信息
	/// </summary>
	/// <param name="str"></param>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static bool String2Rotation(string str, out Vector3 vec)
	{
		return String2Vector(ROTATION_PATTERN, str, out vec);
	}

	/// <summary>
	/// 解析本地旋转信息
	/// </summary>
	/// <param name="str"></param>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static bool String2LocalRotation(string str, out Vector3 vec)
	{
		return String2Vector(LOCAL_ROTATION_PATTERN, str, out vec);
	}

	/// <summary>
	/// 解析本地缩放信息
	/// </summary>
	/// <param name="str"></param>
	/// <param name="vec"></param>
	/// <returns></returns>
	public static bool String2LocalScale(string str, out Vector3 vec)
	{
		return String2Vector(LOCAL_SCALE_PATTERN, str, out vec);
	}
}
