/*
 * Turns a three-column table into Items keyed by their cell-1 id, each holding an integer nParam
 * and a trimmed strText, for lookup through Instance() and the Get* methods. Loading happens once,
 * inside the private constructor that Instance() calls the first time, and it needs the static
 * _asset and IsLoaded set beforehand. InitCSV decodes the asset text, discards two rows, uses row
 * 3 only for its cell count, and parses every row from row 4 on. A bad integer in any row stops
 * the load with earlier rows kept, after which the asset is unloaded and _asset cleared.
 */
using ICSharpCode.SharpZipLib.GZip;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System;

public class CSVYellowBattleNotice
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVYellowBattleNotice";

    /// <summary>
    /// One row: id and nParam are integers from cells 1 and 2, and strText is the trimmed cell 3.
    /// </summary>
    public class Item
    {
        public int id; // 播报会话ID
        public int nParam; // 播报味道参数
        public string strText; // 播报文本
    }


    //singleton
    private static CSVYellowBattleNotice ms_kInstance = null;
    private CSVYellowBattleNotice()
    {
        InitCSV();
    }
    /// <summary>
    /// The first call builds the object and loads the table; later calls reuse it without
    /// reloading.
    /// </summary>
    public static CSVYellowBattleNotice Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVYellowBattleNotice();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Must be set before the first Instance() call; InitCSV clears it once parsing has begun.
    /// </summary>
    public static TextAsset _asset;
    public static bool IsLoaded;
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Returns null for an id that was never stored; the Get* accessors turn that into false.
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
        // A null asset is logged and the table stays empty; the same happens below when IsLoaded
        // is false.
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVYellowBattleNotice");
            return;
        }
		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		string content = null;
		// When TryDecrypt fails, content is made by XORing each char of _asset.text with 0xff.
		if(!AESEncryptor.TryDecrypt(_asset.bytes,out content))
		{
			// xor decrypt from editor name
			char[] editorBytes = _asset.text.ToCharArray();
			for(int i = 0; i < editorBytes.Length; i++)
			{
				// For example 0x20 turns into 0xDF, and the same XOR turns 0xDF back into 0x20.
				if(editorBytes[i] != 0xff && editorBytes[i] != 0)	// xor won't effect ff & 0
					editorBytes[i] ^= (char)0xff;
			}
			content = new string(editorBytes);
		}
        byte[] asset = Encoding.UTF8.GetBytes(content);

        MemoryStream ms = new MemoryStream(asset);
        StreamReader sr = null;

        // nLine and col, both 1-based, name the file row and cell in error messages.
        int nLine = 4; // start from 4th line
        int col = 0;
        try
        {
            sr = new StreamReader(ms, System.Text.Encoding.UTF8);
            sr.ReadLine(); // row 1
            sr.ReadLine(); // row 2

            string strLine = sr.ReadLine(); // row 3
            string[] cc = CSVReader.SplitCsvLine(strLine);
            // Only row 3's cell count is used; its contents are not read into any Item.
            int realColumnNum = cc.Length;

            strLine = sr.ReadLine(); // row 4
            while (strLine != null)
            {
                // A row whose cell count differs from row 3 is only logged. A short row is skipped
                // later, at its first missing cell.
                cc = CSVReader.SplitCsvLine(strLine);
                if (cc.Length != realColumnNum)
                {
                    // cc may be less than realColumnNum
                    // the first is start from 0 columnr
                    Debug.LogError("ColumnNum is not equal in line " + nLine + " of CSVYellowBattleNotice: " + cc.Length + " != " + realColumnNum);
                }
                Item tItem = new Item();
                col = 1;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleNotice");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // An empty or non-numeric cell makes Convert.ToInt32 throw; the catch then ends
                // the load, keeping the rows added so far.
                tItem.id = System.Convert.ToInt32(cc[col - 1]); // 播报会话ID
                col = 2;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleNotice");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.nParam = System.Convert.ToInt32(cc[col - 1]); // 播报味道参数
                col = 3;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVYellowBattleNotice");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strText = cc[col - 1].Trim(); // 播报文本

                if (m_kItems.ContainsKey(tItem.id))
                {
                    Debug.LogError("The id " + tItem.id + " is duplicated in CSVYellowBattleNotice, line " + nLine);
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // A repeated id was logged and skipped above; the first row is kept.
                m_kItems.Add(tItem.id, tItem);

                // Each path through the loop reads the next row and increments nLine, so nLine
                // stays equal to the file row.
                strLine = sr.ReadLine();
                ++nLine; //next line
            }

            sr.Close();
            sr.Dispose();
        }
        catch (System.Exception e)
        {
            Debug.LogError("CSVYellowBattleNotice load failed");
            Debug.LogError(e.Message);
            // For example, a bad nParam on the first data row is reported as row:4 col:2.
            Debug.LogError(string.Format("Error in CSVYellowBattleNotice row:{0} col:{1} ", nLine, col));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Releases the asset whether parsing succeeded or threw.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	
	/// <summary> 
    /// 播报会话ID
    /// </summary>
	public bool GetId(int csvid, out int nValue) 
	{
		// A missing id gives false and 0; otherwise true and the id, which equals csvid.
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = tItem.id;
		return true;
	}
	
	/// <summary> 
    /// 播报味道参数
    /// </summary>
	public bool GetParam(int csvid, out int nValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = tItem.nParam;
		return true;
	}
	
	/// <summary> 
    /// 播报文本
    /// </summary>
	public bool GetText(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strText;
		return true;
	}
}
