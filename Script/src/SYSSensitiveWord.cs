using System.Collections.Generic;

/// <summary>
/// Finds and masks banned words in names and chat. The word list is filled from the word table
/// (CSVSensitiveWord) when first used, after the tables are loaded.
/// </summary>
public class SYSSensitiveWord : Singleton<SYSSensitiveWord>
{
    private List<string> m_kWords = new List<string>();

    public SYSSensitiveWord()
    {
        foreach (CSVSensitiveWord.Item kItem in CSVSensitiveWord.Instance().m_kItems.Values)
        {
            // An empty word would match every text and never stop masking.
            if (!string.IsNullOrEmpty(kItem.strWord))
                m_kWords.Add(kItem.strWord);
        }
    }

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
