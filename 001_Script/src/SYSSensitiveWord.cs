using System.Collections.Generic;

/// <summary>
/// Finds and masks banned words in names and chat. The shipped word table (CSVSensitiveWord) holds
/// ids only, so the list is empty and every text passes.
/// </summary>
public class SYSSensitiveWord : Singleton<SYSSensitiveWord>
{
    private List<string> m_kWords = new List<string>();

    public bool CheckSensitiveWord(string strText)
    {
        if (string.IsNullOrEmpty(strText))
            return false;
        foreach (string strWord in m_kWords)
        {
            if (strText.IndexOf(strWord, System.StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Each banned word becomes as many '*' as it has characters.
    /// </summary>
    public void FilterSensitiveWord(ref string strText)
    {
        foreach (string strWord in m_kWords)
        {
            int nIndex;
            while ((nIndex = strText.IndexOf(strWord, System.StringComparison.OrdinalIgnoreCase)) >= 0)
                strText = strText.Substring(0, nIndex) + new string('*', strWord.Length) + strText.Substring(nIndex + strWord.Length);
        }
    }
}
