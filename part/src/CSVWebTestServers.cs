/*
 * Builds a dictionary of rows that each carry only an integer id, taken from the first column of
 * the text asset. Instance() makes the single object on first use, and its constructor parses the
 * static _asset, which must be set with IsLoaded true beforehand. Two lines are dropped and a
 * header sets the expected width. Each later line contributes its first field as an id, and
 * repeated ids are skipped. GetItem and GetId report whether an id was loaded.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using UnityEngine;

public class CSVWebTestServers
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVWebTestServers";
    /// <summary>
    /// Not reset, so the outcome of the first load stays for the life of the program.
    /// </summary>
    private static CSVWebTestServers ms_kInstance = null;
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    /// <summary>
    /// Only the id is read from each row; other fields are ignored.
    /// </summary>
    public class Item
    {
        public int      id = 0;                 // 序号
    };
    /// <summary>
    /// Acts as a set of ids; each value is an Item holding its own key.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVWebTestServers()
    {
        InitCSV();
    }

    /// <summary>
    /// The first call creates the instance and parses the asset.
    /// </summary>
    public static CSVWebTestServers Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVWebTestServers();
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
        // Without an asset the set stays empty, and because the instance is still stored, it is
        // never filled later.
        if(_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVWebTestServers");
            return;
        }

        if(!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string strText = null;

        // The fallback inverts the low byte of each char except 0x00 and 0xff.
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
        int nLine = 4;
        int nCol = 0;
        try
        {
            sr = new StreamReader(swPath, Encoding.UTF8);
            string strLine;
            sr.ReadLine();
            sr.ReadLine();
            strLine = sr.ReadLine();
            string[] strHeadLine = CSVReader.SplitCsvLine(strLine);
            // A header width other than 1 only causes mismatch logs; parsing still reads just the
            // first field.
            int nColumnNum = strHeadLine.Length;
            strLine = sr.ReadLine();
            string[] splitString;
            while (strLine != null)
            {
                splitString = CSVReader.SplitCsvLine(strLine);
                if (splitString.Length != nColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVWebTestServers: {1} != {2}", nLine, splitString.Length, nColumnNum));
                }

                Item kItem = new Item();
				{
                    nCol = 1;
                    if (0 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVWebTestServers", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					// A non-numeric first field throws, stopping the load with nCol 1 and keeping
					// earlier ids.
					kItem.id = Convert.ToInt32(splitString[0]);
				}
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVWebTestServers, line {1}", kItem.id, nLine));
                    strLine = sr.ReadLine();
                    nLine++;
                    continue;
                }
                // A duplicate id is logged and skipped above; the first row is kept.
                m_kItems.Add(kItem.id, kItem);
                strLine = sr.ReadLine();
                nLine++;
            }
            sr.Close();
            sr.Dispose();
        }
        catch(Exception e)
        {
            // Logs where parsing stopped; ids read before this row remain.
            Debug.LogError("CSVWebTestServers load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVWebTestServers row:{0} col:{1} ", nLine, nCol));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Releases the asset after the parse attempt, success or failure.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	
	/// <summary>
	/// Returns true with nValue equal to csvid only when that id was loaded.
	/// </summary>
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
}
