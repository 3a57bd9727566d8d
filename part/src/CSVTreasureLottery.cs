/*
 * Loads a table of six integer columns into a dictionary keyed by the first column, and answers
 * lookups from it. The first call to Instance() builds the single object, and its constructor runs
 * InitCSV once. InitCSV needs the static _asset assigned and IsLoaded set to true beforehand. It
 * turns the asset into text, drops two lines, reads a header for the column count, then parses
 * every later line into an Item. Each Get* method wraps GetItem and reports false with a zero
 * value for an unknown id.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using UnityEngine;

public class CSVTreasureLottery
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVTreasureLottery";
    /// <summary>
    /// Set on the first Instance() call and never reset, so a load that found no asset or failed is
    /// not retried; later calls get the same, possibly empty, table.
    /// </summary>
    private static CSVTreasureLottery ms_kInstance = null;
    /// <summary>
    /// Must be assigned before the first Instance() call; once parsing has started, InitCSV unloads
    /// it and sets it back to null, so it feeds a single load.
    /// </summary>
    public static TextAsset _asset = null;
    /// <summary>
    /// InitCSV refuses to parse unless this is true, even when _asset is set.
    /// </summary>
    public static bool IsLoaded = false;

    /// <summary>
    /// One parsed row; short rows are skipped before being stored, so every stored Item has all six
    /// fields read from the text.
    /// </summary>
    public class Item
    {
        public int      id = 0;                 // 序号
        public int      nActivityID = 0;		// 活动ID
        public int      nPos = 0;		        // 槽位
        public int      nDropBag = 0;		    // 掉落id
        public int      nWeight = 0;		    // 概率
        public int      nIsRare = 0;		    // 是否是大奖
    };
    /// <summary>
    /// Stays empty when InitCSV returns early or throws on the first data row.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    private CSVTreasureLottery()
    {
        InitCSV();
    }

    /// <summary>
    /// Lazy creation: the constructor, and with it the whole parse, runs during the first call
    /// only.
    /// </summary>
    public static CSVTreasureLottery Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVTreasureLottery();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// TryGetValue already leaves kResult null on a miss, so both return paths give null for an id
    /// that was never loaded.
    /// </summary>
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
        // These two checks return before the try block, so the finally that unloads _asset does
        // not run and the asset is left untouched.
        if(_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVTreasureLottery");
            return;
        }

        if(!IsLoaded)
        {
            Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
            return;
        }
        string strText = null;

        // When TryDecrypt reports failure, the asset's text is used instead, with the low eight
        // bits of each char inverted by XOR with 0xff.
        if (!AESEncryptor.TryDecrypt(_asset.bytes, out strText))
        {
            char[] ciphertext = _asset.text.ToCharArray();
            for (int i = 0; i < ciphertext.Length; i++)
            {
                // XOR with 0xff would turn 0x00 and 0xff into each other, so skipping them keeps
                // both as they are; 'A' (0x41) becomes 0xBE.
                if (ciphertext[i] == 0xff || ciphertext[i] == 0x00) continue;
                ciphertext[i] = (char)(ciphertext[i] ^ 0xff);
            }

            strText = new string(ciphertext);
        }
        // The string is turned back into UTF-8 bytes so a StreamReader can walk it with ReadLine.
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
            // The first two lines are read and dropped without looking at them.
            sr.ReadLine();
            sr.ReadLine();
            strLine = sr.ReadLine();
            string[] strHeadLine = CSVReader.SplitCsvLine(strLine);
            // The header's field count is the width every data row is checked against.
            int nColumnNum = strHeadLine.Length;
            strLine = sr.ReadLine();
            string[] splitString;
            while (strLine != null)
            {
                splitString = CSVReader.SplitCsvLine(strLine);
                // A wrong column count is only logged; the row is still parsed, and a short row is
                // skipped at its first missing field.
                if (splitString.Length != nColumnNum)
                {
                    Debug.LogError(string.Format("ColumnNum is not equal in line {0} of CSVTreasureLottery: {1} != {2}", nLine, splitString.Length, nColumnNum));
                }

                Item kItem = new Item();
				{
                    nCol = 1;
                    if (0 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 1 in Line {0} CSVTreasureLottery", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					// Convert.ToInt32 throws on an empty or non-numeric field or a value outside
					// int range; that jumps to the catch and ends the whole load, while rows
					// already added stay in m_kItems.
					kItem.id = Convert.ToInt32(splitString[0]);
                    nCol = 2;
                    if (1 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 2 in Line {0} CSVTreasureLottery", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nActivityID = Convert.ToInt32(splitString[1]);
                    nCol = 3;
                    if (2 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 3 in Line {0} CSVTreasureLottery", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nPos = Convert.ToInt32(splitString[2]);
                    nCol = 4;
                    if (3 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 4 in Line {0} CSVTreasureLottery", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nDropBag = Convert.ToInt32(splitString[3]);
                    nCol = 5;
                    if (4 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 5 in Line {0} CSVTreasureLottery", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nWeight = Convert.ToInt32(splitString[4]);
                    nCol = 6;
                    if (5 >= splitString.Length)
                    {
                        Debug.LogError(string.Format("Column is less than 6 in Line {0} CSVTreasureLottery", nLine));
                        strLine = sr.ReadLine();
                        nLine++;
                        continue;
                    }
					kItem.nIsRare = Convert.ToInt32(splitString[5]);
				}
                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(kItem.id))
                {
                    Debug.LogError(string.Format("The id {0} is duplicated in CSVTreasureLottery, line {1}", kItem.id, nLine));
                    strLine = sr.ReadLine();
                    nLine++;
                    continue;
                }
                m_kItems.Add(kItem.id, kItem);
                strLine = sr.ReadLine();
                nLine++;
            }
            sr.Close();
            sr.Dispose();
        }
        catch(Exception e)
        {
            // nLine and nCol still hold the row and one-based column being parsed when the
            // exception was thrown.
            Debug.LogError("CSVTreasureLottery load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVTreasureLottery row:{0} col:{1} ", nLine, nCol));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs whether the parse succeeded or threw, so the asset is released after one
            // attempt.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	
	/// <summary>
	/// On success nValue equals csvid, because each key is its Item's own id.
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
	
	public bool GetActivityID(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nActivityID;
		return true;
	}
	
	public bool GetPos(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nPos;
		return true;
	}
	
	public bool GetDropBag(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nDropBag;
		return true;
	}
	
	public bool GetWeight(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nWeight;
		return true;
	}
	
	/// <summary>
	/// A miss gives false with nValue 0, so a caller must check the result to tell a missing row
	/// from a stored 0.
	/// </summary>
	public bool GetIsRare(int csvid, out int nValue)
	{
		Item kItem = GetItem(csvid);
		if(null == kItem)
		{
			nValue = 0;
				return  false;
		}
		nValue = kItem.nIsRare;
		return true;
	}
}
