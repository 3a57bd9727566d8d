/*
 * Reads a table of an integer id and two float coordinates into a dictionary keyed by id.
 * Instance() creates the single object on its first call, whose constructor parses the text of the
 * static _asset once, after IsLoaded has been set. Parsing drops two lines, takes a header's
 * width, then reads each line into an Item. It skips short rows and repeated ids, and abandons the
 * rest of the file on the first value that does not parse. GetX and GetY read one coordinate each
 * and report false with 0 for an unknown id.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using UnityEngine;

public class CSVWarriorInitPos
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVWarriorInitPos";
    /// <summary>
    /// Kept after the first call even when loading failed, so no later call reloads.
    /// </summary>
    private static CSVWarriorInitPos ms_kInstance = null;
    /// <summary>
    /// Needed before Instance() is first called; InitCSV unloads and clears it after its parse
    /// attempt.
    /// </summary>
    public static TextAsset _asset = null;
    public static bool IsLoaded = false;

    /// <summary>
    /// fX and fY keep 0.0f only in Items that are never stored, because rows without both columns
    /// are skipped.
    /// </summary>
    public class Item
    {
        public int      id = 0;                 // 序号
        public float    fX = 0.0f;              // 横坐标（世界坐标）
        public float    fY = 0.0f;              // 纵坐标（世界坐标）
    };
    /// <summary>
    /// Keyed by the integer first column of each row.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVWarriorInitPos()
    {
        InitCSV();
    }

    /// <summary>
    /// Builds and parses on the first call only; every later call returns the same object.
    /// </summary>
    public static CSVWarriorInitPos Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVWarriorInitPos();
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
        // Returning here leaves m_kItems empty for good, as the instance is stored regardless.
        if(_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVWarriorInitPos");
            return;
        }

        if(!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string strText = null;

        // The fallback inverts the low byte of each char of the asset's text, leaving chars 0x00
        // and 0xff unchanged.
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
            // Only the third line's field count is used; the first two are discarded.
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
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVWarriorInitPos: {1} != {2}", nLine, splitString.Length, nColumnNum));
                }

                Item kItem = new Item();
				{
                    nCol = 1;
                    if (0 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVWarriorInitPos", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					// A non-numeric id throws here and ends the load, reported with column 1.
					kItem.id = Convert.ToInt32(splitString[0]);
                    nCol = 2;
                    if (1 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVWarriorInitPos", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					// float.Parse uses the invariant culture, so a value such as "1.5" reads the same
					// where the decimal separator is a comma.
					kItem.fX = float.Parse(splitString[1], System.Globalization.CultureInfo.InvariantCulture);
                    nCol = 3;
                    if (2 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVWarriorInitPos", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					// An empty or non-numeric value throws FormatException here, which aborts the
					// rest of the file and is reported with column 3.
					kItem.fY = float.Parse(splitString[2], System.Globalization.CultureInfo.InvariantCulture);
				}
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVWarriorInitPos, line {1}", kItem.id, nLine));
                    strLine = sr.ReadLine();
                    nLine++;
                    continue;
                }
                // A duplicate id is logged and skipped above, so the first one is kept.
                m_kItems.Add(kItem.id, kItem);
                strLine = sr.ReadLine();
                nLine++;
            }
            sr.Close();
            sr.Dispose();
        }
        catch(Exception e)
        {
            // Items parsed before the failing row stay in m_kItems.
            Debug.LogError("CSVWarriorInitPos load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVWarriorInitPos row:{0} col:{1} ", nLine, nCol));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Reached on both the success and exception paths, so the asset is released once
            // parsing has begun.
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
	/// Returns false with 0 for an unknown id, so a stored coordinate of 0 is only told apart by
	/// the result.
	/// </summary>
	public bool GetX(int csvid, out float fValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0;
				return  false;
		}
		fValue = kItem.fX;
		return true;
	}
	
	/// <summary>
	/// Same lookup as GetX, copying fY instead.
	/// </summary>
	public bool GetY(int csvid, out float fValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			fValue = 0;
				return  false;
		}
		fValue = kItem.fY;
		return true;
	}
}
