/*
 * Loads a four-column table into m_kItems, keyed by the integer in each row's first cell, and
 * serves single fields of a row by that key. The static _asset and IsLoaded must be set before the
 * first Instance() call, since the private constructor runs InitCSV once and the object is then
 * reused. InitCSV decodes the asset, reads rows from row 4 into Item objects and finally unloads
 * the asset. The Get* methods then copy one field of a found row into an out parameter.
 */
using ICSharpCode.SharpZipLib.GZip;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System;

/// <summary>
/// This table has the same layout rules as the other loaders: headers in rows 1 to 3, id in column
/// 1, short rows and duplicate ids skipped, and any other bad row aborts the remaining load.
/// </summary>
public class CSVYellowBattleNPCOpen
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVYellowBattleNPCOpen";

    /// <summary>
    /// One row: id from cell 1, then strZhanli, strName and strDesc from cells 2 to 4, each
    /// trimmed.
    /// </summary>
    public class Item
    {
        public int id; // 主城状态
        public string strZhanli; // 战力
        public string strName; // 嘉宾名称
        public string strDesc; // 描述
    }


    //singleton
    private static CSVYellowBattleNPCOpen ms_kInstance = null;
    private CSVYellowBattleNPCOpen()
    {
        InitCSV();
    }
    /// <summary>
    /// Later calls return the cached object without reloading, whatever the first load stored.
    /// </summary>
    public static CSVYellowBattleNPCOpen Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVYellowBattleNPCOpen();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// InitCSV sets this back to null after parsing, so the text cannot be parsed again.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded;
    /// <summary>
    /// Filled only by InitCSV; a key is present only if all four cells of its row were read.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    public Item GetItem(int nIndex)
    {
        Item tItem;
        if (m_kItems.TryGetValue(nIndex, out tItem))
            return tItem;
        return null;
    }

    void InitCSV()
    {
        // A null asset is logged and the table is left empty.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVYellowBattleNPCOpen");
            return;
        }
		// Returning here leaves the asset loaded and the table empty.
		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		string content = null;
		// If TryDecrypt returns false, the chars of _asset.text are XORed with 0xff instead.
		if(!AESEncryptor.TryDecrypt(_asset.bytes,out content))
		{
			// xor decrypt from editor name
			char[] editorBytes = _asset.text.ToCharArray();
			for(int i = 0; i < editorBytes.Length; i++)
			{
				// For example 0x30 becomes 0xCF, and XORing 0xCF again gives back 0x30.
				if(editorBytes[i] != 0xff && editorBytes[i] != 0)	// xor won't effect ff & 0
					editorBytes[i] ^= (char)0xff;
			}
			content = new string(editorBytes);
		}
        byte[] asset = Encoding.UTF8.GetBytes(content);

        MemoryStream ms = new MemoryStream(asset);
        StreamReader sr = null;

        // nLine tracks the 1-based file row being parsed; col holds the 1-based cell being read.
        // Both exist for the error messages.
        int nLine = 4; // start from 4th line
        int col = 0;
        try
        {
            sr = new StreamReader(ms, System.Text.Encoding.UTF8);
            sr.ReadLine(); // row 1
            sr.ReadLine(); // row 2

            string strLine = sr.ReadLine(); // row 3
            string[] cc = CSVReader.SplitCsvLine(strLine);
            // Row 3's cell count is the width each data row is compared against.
            int realColumnNum = cc.Length;

            strLine = sr.ReadLine(); // row 4
            while (strLine != null)
            {
                cc = CSVReader.SplitCsvLine(strLine);
                if (cc.Length != realColumnNum)
                {
                    // cc may be less than realColumnNum
                    // the first is start from 0 columnr
                    Debug.LogError("ColumnNum is not equal in line " + nLine + " of CSVYellowBattleNPCOpen: " + cc.Length + " != " + realColumnNum);
                }
                Item tItem = new Item();
                // col is updated before every cell so the catch can report which one failed.
                col = 1;
                // A missing column is logged and the row is skipped.
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleNPCOpen");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // A non-numeric or empty id cell makes Convert.ToInt32 throw, ending the load with
                // earlier rows kept.
                tItem.id = System.Convert.ToInt32(cc[col - 1]); // 主城状态
                col = 2;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleNPCOpen");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // strZhanli stays text; nothing here converts it to a number.
                tItem.strZhanli = cc[col - 1].Trim(); // 战力
                col = 3;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleNPCOpen");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strName = cc[col - 1].Trim(); // 嘉宾名称
                col = 4;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleNPCOpen");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strDesc = cc[col - 1].Trim(); // 描述

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(tItem.id))
                {
                    Debug.LogError("The id " + tItem.id + " is duplicated in CSVYellowBattleNPCOpen, line " + nLine);
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                m_kItems.Add(tItem.id, tItem);

                // Every loop path advances the reader and nLine together, so nLine keeps naming
                // the file row.
                strLine = sr.ReadLine();
                ++nLine; //next line
            }

            sr.Close();
            sr.Dispose();
        }
        catch (System.Exception e)
        {
            Debug.LogError("CSVYellowBattleNPCOpen load failed");
            Debug.LogError(e.Message);
            // For example, a non-numeric id on the second data row is reported as row:5 col:1.
            Debug.LogError(string.Format("Error in CSVYellowBattleNPCOpen row:{0} col:{1} ", nLine, col));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs on success or failure; content already holds the text, so unloading here does
            // not affect parsing.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	
	/// <summary> 
    /// 主城状态
    /// </summary>
	public bool GetId(int csvid, out int nValue) 
	{
		Item tItem = this.GetItem(csvid);
		// An unknown id gives false with 0 or string.Empty; a known one gives true and the stored
		// field.
		if (tItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = tItem.id;
		return true;
	}
	
	/// <summary> 
    /// 战力
    /// </summary>
	public bool GetZhanli(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strZhanli;
		return true;
	}
	
	/// <summary> 
    /// 嘉宾名称
    /// </summary>
	public bool GetName(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strName;
		return true;
	}
	
	/// <summary> 
    /// 描述
    /// </summary>
	public bool GetDesc(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strDesc;
		return true;
	}
}
