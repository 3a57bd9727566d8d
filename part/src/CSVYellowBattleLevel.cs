/*
 * Builds a table of level rows keyed by the integer in each row's first cell. The rows come from a
 * TextAsset that must be placed in the static _asset field, with IsLoaded set, before Instance()
 * is first called. Instance() creates the single object on demand, and its private constructor
 * runs InitCSV, which decodes the asset, skips two rows, takes the expected width from row 3 and
 * parses each later row into an Item in m_kItems. The asset is unloaded once parsing ends. The
 * Get* methods then read one field of the row for a given id, returning false with a default value
 * when that id is absent.
 */
using ICSharpCode.SharpZipLib.GZip;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System;

public class CSVYellowBattleLevel
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVYellowBattleLevel";

    /// <summary>
    /// One data row, filled in column order from cell 1 to cell 8, with string cells trimmed and
    /// integer cells converted.
    /// </summary>
    public class Item
    {
        public int id; // 封印等级
        public string strLevel; // 关卡
        public int nFatigue; // 疲劳
        public string strName; // 殿堂难度
        public string strDesc; // 关卡描述
        public string strHead; // 头部图片
        public string strBody; // 体部图片
        public string strBroder; // 背景图片
    }


    //singleton
    private static CSVYellowBattleLevel ms_kInstance = null;
    /// <summary>
    /// Private, so objects come only from Instance(); constructing one loads the table at once,
    /// which is why _asset and IsLoaded must be set first.
    /// </summary>
    private CSVYellowBattleLevel()
    {
        InitCSV();
    }
    public static CSVYellowBattleLevel Instance()
    {
        // The object is cached whatever InitCSV managed to load, and later calls never retry, so
        // an empty table stays empty.
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVYellowBattleLevel();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Set from outside before the first Instance() call; once parsing starts, InitCSV unloads it
    /// and sets it back to null.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded;
    /// <summary>
    /// Rows keyed by their cell-1 value; a key is present only if all eight cells of its row were
    /// read.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Returns the row for an id, or null when no row with that id was loaded; every Get* accessor
    /// below relies on this.
    /// </summary>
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
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVYellowBattleLevel");
            return;
        }
		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		string content = null;
		// When TryDecrypt returns false, content is rebuilt from _asset.text by XORing each char
		// with 0xff.
		if(!AESEncryptor.TryDecrypt(_asset.bytes,out content))
		{
			// xor decrypt from editor name
			char[] editorBytes = _asset.text.ToCharArray();
			for(int i = 0; i < editorBytes.Length; i++)
			{
				// For example 0x41 becomes 0xBE and 0xBE becomes 0x41, so applying the XOR twice
				// gives back the original char.
				if(editorBytes[i] != 0xff && editorBytes[i] != 0)	// xor won't effect ff & 0
					editorBytes[i] ^= (char)0xff;
			}
			content = new string(editorBytes);
		}
        // The string goes back to UTF-8 bytes in a MemoryStream so the StreamReader below can hand
        // it out one row at a time.
        byte[] asset = Encoding.UTF8.GetBytes(content);

        MemoryStream ms = new MemoryStream(asset);
        StreamReader sr = null;

        // nLine is the 1-based file row being parsed and col the 1-based cell being read; both
        // feed only the error messages.
        int nLine = 4; // start from 4th line
        int col = 0;
        try
        {
            sr = new StreamReader(ms, System.Text.Encoding.UTF8);
            sr.ReadLine(); // row 1
            sr.ReadLine(); // row 2

            string strLine = sr.ReadLine(); // row 3
            string[] cc = CSVReader.SplitCsvLine(strLine);
            // The cell count of header row 3 is the width every data row is compared against.
            int realColumnNum = cc.Length;

            strLine = sr.ReadLine(); // row 4
            while (strLine != null)
            {
                cc = CSVReader.SplitCsvLine(strLine);
                // The mismatch is only reported; a row with at least the eight cells read below
                // still loads, and extra cells are ignored.
                if (cc.Length != realColumnNum)
                {
                    // cc may be less than realColumnNum
                    // the first is start from 0 columnr
                    Debug.LogError("ColumnNum is not equal in line " + nLine + " of CSVYellowBattleLevel: " + cc.Length + " != " + realColumnNum);
                }
                Item tItem = new Item();
                // Before each field, col is set to its 1-based cell number and checked against the
                // cell count, so a short row is dropped at its first missing cell along with the
                // fields already read.
                col = 1;
                // A short row is logged here and skipped.
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleLevel");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // Convert.ToInt32 throws on an empty or non-numeric cell; that jumps to the catch
                // and ends the whole load, keeping rows already added.
                tItem.id = System.Convert.ToInt32(cc[col - 1]); // 封印等级
                col = 2;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleLevel");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strLevel = cc[col - 1].Trim(); // 关卡
                col = 3;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleLevel");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.nFatigue = System.Convert.ToInt32(cc[col - 1]); // 疲劳
                col = 4;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleLevel");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strName = cc[col - 1].Trim(); // 殿堂难度
                col = 5;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleLevel");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strDesc = cc[col - 1].Trim(); // 关卡描述
                col = 6;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleLevel");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strHead = cc[col - 1].Trim(); // 头部图片
                col = 7;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleLevel");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strBody = cc[col - 1].Trim(); // 体部图片
                col = 8;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleLevel");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strBroder = cc[col - 1].Trim(); // 背景图片

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(tItem.id))
                {
                    Debug.LogError("The id " + tItem.id + " is duplicated in CSVYellowBattleLevel, line " + nLine);
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                m_kItems.Add(tItem.id, tItem);

                // Every path through the loop, skips included, reads the next row and increments
                // nLine together, so nLine keeps matching the file row.
                strLine = sr.ReadLine();
                ++nLine; //next line
            }

            sr.Close();
            sr.Dispose();
        }
        catch (System.Exception e)
        {
            // The report names the failing row and cell, e.g. row:7 col:3 for a bad nFatigue cell
            // in the fourth data row.
            Debug.LogError("CSVYellowBattleLevel load failed");
            Debug.LogError(e.Message);
            Debug.LogError(string.Format("Error in CSVYellowBattleLevel row:{0} col:{1} ", nLine, col));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs after success or failure alike; the text was already copied into content, so
            // releasing the asset here loses nothing the parse needs.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	
	/// <summary> 
    /// 编号
    /// </summary>
	public bool GetId(int csvid, out int nValue) 
	{
		Item tItem = this.GetItem(csvid);
		// Each accessor follows this pattern: an unknown id gives false and a default, 0 for
		// numbers and string.Empty for text; otherwise true and the stored value.
		if (tItem == null)
		{
			nValue = 0;
			return false;
		}
		// Rows are keyed by id, so a successful GetId hands back csvid itself.
		nValue = tItem.id;
		return true;
	}
	
	/// <summary> 
    /// 关卡
    /// </summary>
	public bool GetLevel(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strLevel;
		return true;
	}
	
	/// <summary> 
    /// 疲劳
    /// </summary>
	public bool GetFatigue(int csvid, out int nValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = tItem.nFatigue;
		return true;
	}
	
	/// <summary> 
    /// 殿堂难度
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
    /// 关卡描述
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
	
	/// <summary> 
    /// 头部图片
    /// </summary>
	public bool GetHead(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strHead;
		return true;
	}
	
	/// <summary> 
    /// 体部图片
    /// </summary>
	public bool GetBody(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strBody;
		return true;
	}
	
	/// <summary> 
    /// 背景图片
    /// </summary>
	public bool GetBroder(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strBroder;
		return true;
	}
}
