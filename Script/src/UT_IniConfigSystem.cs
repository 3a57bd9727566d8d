using System.Collections.Generic;
using System.IO;

/// <summary>
/// The SDK settings, read from ini text: "[Section]" lines, then "key=value" lines; lines that
/// start with ';' or '#' are comments. A later line for the same key wins.
/// </summary>
public class UT_IniConfigSystem
{
    private Dictionary<string, Dictionary<string, string>> m_kSections = new Dictionary<string, Dictionary<string, string>>();

    public void LoadSdkConfig(string strText)
    {
        if (string.IsNullOrEmpty(strText))
            return;

        Dictionary<string, string> kSection = null;
        StringReader kReader = new StringReader(strText);
        string strLine;
        while ((strLine = kReader.ReadLine()) != null)
        {
            strLine = strLine.Trim();
            if (strLine.Length == 0 || strLine[0] == ';' || strLine[0] == '#')
                continue;

            if (strLine[0] == '[' && strLine[strLine.Length - 1] == ']')
            {
                string strName = strLine.Substring(1, strLine.Length - 2).Trim();
                if (!m_kSections.TryGetValue(strName, out kSection))
                {
                    kSection = new Dictionary<string, string>();
                    m_kSections[strName] = kSection;
                }
                continue;
            }

            int nPos = strLine.IndexOf('=');
            if (kSection == null || nPos <= 0)
                continue;

            kSection[strLine.Substring(0, nPos).Trim()] = strLine.Substring(nPos + 1).Trim();
        }
    }

    public bool Get(string strSection, string strKey, out string strValue)
    {
        strValue = string.Empty;
        Dictionary<string, string> kSection;
        if (strSection == null || strKey == null || !m_kSections.TryGetValue(strSection, out kSection))
            return false;

        return kSection.TryGetValue(strKey, out strValue);
    }

    /// <summary>
    /// nDefault when the key is missing or its value is not an integer.
    /// </summary>
    public int GetIntValue(string strSection, string strKey, int nDefault)
    {
        string strValue;
        int nValue;
        if (Get(strSection, strKey, out strValue) && int.TryParse(strValue, out nValue))
            return nValue;

        return nDefault;
    }
}
