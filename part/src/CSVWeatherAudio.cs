/*
 * Keeps a table of rows holding three integers and one text column, parsed into a dictionary keyed
 * by the first column. The first Instance() call constructs the object, and the constructor runs
 * InitCSV against the static _asset. That asset must be set along with IsLoaded before that first
 * call. The text is split into lines: two are dropped, the header gives the expected width, and
 * each later line becomes an Item, with the fourth field trimmed. Short rows and repeated ids are
 * logged and skipped, and a non-numeric integer field stops the load. The getters return false and
 * a default value for an unknown id.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using UnityEngine;

public class CSVWeatherAudio
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVWeatherAudio";
    /// <summary>
    /// Stays set once created, so a failed or empty load is what all later callers see.
    /// </summary>
    private static CSVWeatherAudio ms_kInstance = null;
    /// <summary>
    /// Unloaded and set to null at the end of the parse attempt.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    public class Item
    {
        public int      id = 0;                 // 序号
        public int      nType = 0;		        // 天气类型
        public int      nLevel = 0;		        // 等级
        /// <summary>
        /// Has no initialiser, but every stored Item gets it from the row, because shorter rows are
        /// skipped.
        /// </summary>
        public string   strAudio;               // 音频
    };
    /// <summary>
    /// Key is the first integer column of each row.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVWeatherAudio()
    {
        InitCSV();
    }

    /// <summary>
    /// Lazily creates the single instance, running the parse during this first call.
    /// </summary>
    public static CSVWeatherAudio Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVWeatherAudio();
        }
        return ms_kInstance;
    }

    public Item GetItem(int nIndex)
    {
        Item kResult = null;
        if (m_kItems.TryGetValue(nIndex, out kResult))
        {
            return kResult;
        }
        return null;
    }

    private void InitCSV()
    {
        // An early return skips the finally below, so the asset is neither parsed nor unloaded.
        if(_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVWeatherAudio");
            return;
        }

        if(!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string strText = null;

        // When TryDecrypt fails, each char of the asset's text other than 0x00 and 0xff has its
        // low byte inverted.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out strText))
        {
            char[] ciphertext = _asset.text.ToCharArray();
            for (int i = 0; i < ciphertext.Length; i++)
            {
                if (ciphertext[i] == 0xff || ciphertext[i] == 0x00) continue;
                ciphertext[i] = (char)(ciphertext[i] ^ 0xff);
            }

            strText = new string(ciphertext);
        }
        byte[] bytes = Encoding.UTF8.GetBytes(strText);

        MemoryStream swPath = new MemoryStream(bytes);

        //根据特定编码方式，把 Byte 块中的一个字节序列解码为一个字符串。

        StreamReader sr = null;
        // Counts from 4 since the first data row follows two dropped lines and one header line.
        int nLine = 4;
        int nCol = 0;
        try
        {
            sr = new StreamReader(swPath, Encoding.UTF8);
            string strLine;
            // Two lines are skipped without being examined; the header is the third.
            sr.ReadLine();
            sr.ReadLine();
            strLine = sr.ReadLine();
            string[] strHeadLine = CSVReader.SplitCsvLine(strLine);
            int nColumnNum = strHeadLine.Length;
            strLine = sr.ReadLine();
            string[] splitString;
            while (strLine != null)
            {
                splitString = CSVReader.SplitCsvLine(strLine);
                if (splitString.Length != nColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVWeatherAudio: {1} != {2}", nLine, splitString.Length, nColumnNum));
                }

                Item kItem = new Item();
				{
                    nCol = 1;
                    if (0 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVWeatherAudio", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					// Convert.ToInt32 throws on an empty, non-numeric or out-of-range id, ending
					// the load with nCol 1.
					kItem.id = Convert.ToInt32(splitString[0]);
                    nCol = 2;
                    if (1 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVWeatherAudio", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nType = Convert.ToInt32(splitString[1]);
                    nCol = 3;
                    if (2 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVWeatherAudio", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nLevel = Convert.ToInt32(splitString[2]);
                    nCol = 4;
                    if (3 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVWeatherAudio", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					// Trim strips surrounding whitespace, so " a.wav " is stored as "a.wav"; this
					// text column is never converted, so it cannot throw.
					kItem.strAudio = splitString[3].Trim();
				}
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVWeatherAudio, line {1}", kItem.id, nLine));
                    strLine = sr.ReadLine();
                    nLine++;
                    continue;
                }
                // A duplicate id is skipped above, so the first row with that id is kept.
                m_kItems.Add(kItem.id, kItem);
                strLine = sr.ReadLine();
                nLine++;
            }
            sr.Close();
            sr.Dispose();
        }
        catch(Exception e)
        {
            // The logged row and column tell where parsing stopped; rows before it stay loaded.
            Debug.LogError("CSVWeatherAudio load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVWeatherAudio row:{0} col:{1} ", nLine, nCol));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs after the try or catch, so the asset is released once parsing has started.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	
	public bool GetId(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.id;
		return true;
	}
	
	/// <summary>
	/// Takes (int, out int), so it is an overload beside object.GetType() rather than a replacement
	/// for it.
	/// </summary>
	public bool GetType(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nType;
		return true;
	}
	
	public bool GetLevel(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nLevel;
		return true;
	}
	
	/// <summary>
	/// A miss returns string.Empty rather than null; a stored row always holds trimmed text.
	/// </summary>
	public bool GetAudio(int csvid, out string strValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			strValue = string.Empty;
				return  false;
		}
		strValue = kItem.strAudio;
		return true;
	}
}
