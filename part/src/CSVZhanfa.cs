/*
 * Reads an eleven-column table into Items keyed by the cell-1 id. Each Item holds resource names
 * as trimmed strings, nPath as an int, and fMoveSpeed and fAttackRange as floats. The first
 * Instance() call constructs the only object, whose constructor runs InitCSV; the static _asset
 * and IsLoaded have to be set before that call, and the asset is unloaded once parsing ends.
 * InitCSV decodes the text, takes the expected width from row 3 and parses rows from row 4,
 * dropping short rows and repeated ids and stopping at the first cell that fails to convert. The
 * Get* methods return one field of a stored row, or false plus 0 or string.Empty.
 */
using ICSharpCode.SharpZipLib.GZip;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System;

public class CSVZhanfa
{
    public const string UAB_NAME = "CSV";
    public const string ASSET_NAME = "CSVZhanfa";

    /// <summary>
    /// One row of eleven cells, filled in order: cell 1 is id, cells 2 to 5 are text, cell 6 is
    /// nPath, cells 7 and 8 are floats, and cells 9 to 11 are text.
    /// </summary>
    public class Item
    {
        public int id; // 战法ID
        public string strOpName; // 光效资源ID
        public string strPoseParam; // 姿态表现数值
        public string strTexName; // 战法图标
        public string strArrowName; // 战法箭矢图标
        public int nPath; // 行走方式
        public float fMoveSpeed; // 移动速度
        public float fAttackRange; // 攻击范围
        public string strPassives; // 被动技能组
        public string strFxNormal; // 普攻音效
        public string strFxSpecial; // 大招音效
    }


    //singleton
    private static CSVZhanfa ms_kInstance = null;
    /// <summary>
    /// Private; building the object runs the only load, so _asset and IsLoaded must be set first.
    /// </summary>
    private CSVZhanfa()
    {
        InitCSV();
    }
    public static CSVZhanfa Instance()
    {
        // Caches the object after the first load attempt whether rows were stored or not; later
        // calls never reload.
        if (ms_kInstance == null)
        {
            ms_kInstance = new CSVZhanfa();
        }
        return ms_kInstance;
    }

    /// <summary>
    /// Set from outside; InitCSV unloads it and sets it to null when parsing ends.
    /// </summary>
    public static TextAsset _asset;
    /// <summary>
    /// Unless this is true, InitCSV logs an error and returns with the table empty.
    /// </summary>
    public static bool IsLoaded;
    /// <summary>
    /// Keyed by the id in cell 1; holds only rows whose eleven fields were all read.
    /// </summary>
    public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();

    /// <summary>
    /// Returns null for an id with no stored row; every Get* accessor checks for that.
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
        if (_asset == null)
        {
            Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVZhanfa");
            return;
        }
		if(!IsLoaded)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}
		string content = null;
		// If TryDecrypt returns false, the text is rebuilt from _asset.text with each char XORed
		// by 0xff.
		if(!AESEncryptor.TryDecrypt(_asset.bytes,out content))
		{
			// xor decrypt from editor name
			char[] editorBytes = _asset.text.ToCharArray();
			for(int i = 0; i < editorBytes.Length; i++)
			{
				// For example 0x31 becomes 0xCE, and 0xCE becomes 0x31 again.
				if(editorBytes[i] != 0xff && editorBytes[i] != 0)	// xor won't effect ff & 0
					editorBytes[i] ^= (char)0xff;
			}
			content = new string(editorBytes);
		}
        // The text is put back into UTF-8 bytes so the StreamReader can split it into rows.
        byte[] asset = Encoding.UTF8.GetBytes(content);

        MemoryStream ms = new MemoryStream(asset);
        StreamReader sr = null;

        // nLine is the 1-based file row being parsed and col the 1-based cell; both are used only
        // in error messages.
        int nLine = 4; // start from 4th line
        int col = 0;
        try
        {
            sr = new StreamReader(ms, System.Text.Encoding.UTF8);
            sr.ReadLine(); // row 1
            sr.ReadLine(); // row 2

            string strLine = sr.ReadLine(); // row 3
            string[] cc = CSVReader.SplitCsvLine(strLine);
            // Row 3's cell count sets the width every data row is checked against.
            int realColumnNum = cc.Length;

            strLine = sr.ReadLine(); // row 4
            while (strLine != null)
            {
                cc = CSVReader.SplitCsvLine(strLine);
                // Only logged; a row wider than eleven cells still loads, and its extra cells are
                // ignored.
                if (cc.Length != realColumnNum)
                {
                    // cc may be less than realColumnNum
                    // the first is start from 0 columnr
                    Debug.LogError("ColumnNum is not equal in line " + nLine + " of CSVZhanfa: " + cc.Length + " != " + realColumnNum);
                }
                Item tItem = new Item();
                // Each field first sets col to its cell number and checks it against the cell
                // count, so a row of, say, 6 cells is dropped at col 7 after nPath was read.
                col = 1;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // Convert.ToInt32 throws on an empty or non-numeric id; the catch then stops the
                // load, keeping rows already stored.
                tItem.id = System.Convert.ToInt32(cc[col - 1]); // 战法ID
                col = 2;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strOpName = cc[col - 1].Trim(); // 光效资源ID
                col = 3;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strPoseParam = cc[col - 1].Trim(); // 姿态表现数值
                col = 4;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strTexName = cc[col - 1].Trim(); // 战法图标
                col = 5;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strArrowName = cc[col - 1].Trim(); // 战法箭矢图标
                col = 6;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // nPath is converted the same way, so a bad value here also ends the load,
                // reported as col:6.
                tItem.nPath = System.Convert.ToInt32(cc[col - 1]); // 行走方式
                col = 7;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // float.Parse uses the invariant culture, so under a comma-decimal culture "1.5"
                // still reads as 1.5. It throws on an empty cell.
                tItem.fMoveSpeed = float.Parse(cc[col - 1], System.Globalization.CultureInfo.InvariantCulture); // 移动速度
                col = 8;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // Parsed like fMoveSpeed; a cell of 3.5 gives 3.5f, and a bad cell ends the load
                // with col:8.
                tItem.fAttackRange = float.Parse(cc[col - 1], System.Globalization.CultureInfo.InvariantCulture); // 攻击范围
                col = 9;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // Kept as trimmed text; nothing here splits or converts it.
                tItem.strPassives = cc[col - 1].Trim(); // 被动技能组
                col = 10;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                tItem.strFxNormal = cc[col - 1].Trim(); // 普攻音效
                col = 11;
                if (col > cc.Length)
                {
                    Debug.LogError("Column is less than " + col + " in Line " + nLine + " CSVZhanfa");
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                // Cell 11 is the last one read; any cells after it are not looked at.
                tItem.strFxSpecial = cc[col - 1].Trim(); // 大招音效

                // A duplicate id is logged and that row is skipped; the first one is kept.
                if (m_kItems.ContainsKey(tItem.id))
                {
                    Debug.LogError("The id " + tItem.id + " is duplicated in CSVZhanfa, line " + nLine);
                    strLine = sr.ReadLine();
                    ++nLine;
                    continue;
                }
                m_kItems.Add(tItem.id, tItem);

                // Every path through the loop reads the next row and increments nLine together,
                // keeping nLine equal to the file row.
                strLine = sr.ReadLine();
                ++nLine; //next line
            }

            sr.Close();
            sr.Dispose();
        }
        catch (System.Exception e)
        {
            Debug.LogError("CSVZhanfa load failed");
            Debug.LogError(e.Message);
            // For example, a cell of abc for fMoveSpeed in the first data row is reported as row:4
            // col:7.
            Debug.LogError(string.Format("Error in CSVZhanfa row:{0} col:{1} ", nLine, col));
            sr.Close();
            sr.Dispose();
        }
        finally
        {
            // Runs whether parsing finished or threw; content already holds the text by then.
            Resources.UnloadAsset(_asset);
            _asset = null;
        }
    }
	
	/// <summary> 
    /// 战法ID
    /// </summary>
	public bool GetId(int csvid, out int nValue) 
	{
		// The pattern for every accessor: an unknown id gives false plus 0 or string.Empty, and a
		// known id gives true plus the stored field.
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			nValue = 0;
			return false;
		}
		// The key is the id, so on success this returns csvid itself.
		nValue = tItem.id;
		return true;
	}
	
	/// <summary> 
    /// 光效资源ID
    /// </summary>
	public bool GetOpName(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strOpName;
		return true;
	}
	
	/// <summary> 
    /// 姿态表现数值
    /// </summary>
	public bool GetPoseParam(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strPoseParam;
		return true;
	}
	
	/// <summary> 
    /// 战法图标
    /// </summary>
	public bool GetTexName(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strTexName;
		return true;
	}
	
	/// <summary> 
    /// 战法箭矢图标
    /// </summary>
	public bool GetArrowName(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strArrowName;
		return true;
	}
	
	/// <summary> 
    /// 行走方式
    /// </summary>
	public bool GetPath(int csvid, out int nValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			nValue = 0;
			return false;
		}
		nValue = tItem.nPath;
		return true;
	}
	
	/// <summary> 
    /// 移动速度
    /// </summary>
	public bool GetMoveSpeed(int csvid, out float fValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			// A missing row yields 0 for a float field, the same value a cell of 0 would give, so
			// check the return value.
			fValue = 0;
			return false;
		}
		fValue = tItem.fMoveSpeed;
		return true;
	}
	
	/// <summary> 
    /// 攻击范围
    /// </summary>
	public bool GetAttackRange(int csvid, out float fValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			fValue = 0;
			return false;
		}
		fValue = tItem.fAttackRange;
		return true;
	}
	
	/// <summary> 
    /// 被动技能组
    /// </summary>
	public bool GetPassives(int csvid, out string strValue) 
	{
		// strPassives is returned as one string, trimmed but otherwise as in the cell.
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strPassives;
		return true;
	}
	
	/// <summary> 
    /// 普攻音效
    /// </summary>
	public bool GetFxNormal(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strFxNormal;
		return true;
	}
	
	/// <summary> 
    /// 大招音效
    /// </summary>
	public bool GetFxSpecial(int csvid, out string strValue) 
	{
		Item tItem = this.GetItem(csvid);
		if (tItem == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = tItem.strFxSpecial;
		return true;
	}
}
