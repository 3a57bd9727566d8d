/*
 * Loads a three-column table, an integer id and two trimmed text cells, from the TextAsset in
 * _asset into a dictionary keyed by id. Instance() builds the only instance, and its constructor
 * parses once, which needs _asset and IsLoaded set beforehand. Text comes from
 * AESEncryptor.TryDecrypt or, when that returns false, from an XOR of the asset's characters. Rows
 * are then split by CSVReader.SplitCsvLine. The getters report a missing id by returning false
 * with an empty default.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections.Generic;

public class CSVEvaluateConfig
{
	public const string UAB_NAME = "CSV";
	public const string ASSET_NAME = "CSVEvaluateConfig";

	static CSVEvaluateConfig ms_kInstance = null;

	// the _asset will not be null, before InitCSV() complete
	public static TextAsset _asset = null;
	public static bool IsLoaded = false;
	
	/// <summary>
	/// Rows keyed by id; only rows with all three columns and a new id are added.
	/// </summary>
	public Dictionary<int, Item> m_kItems = new Dictionary<int, Item>();
	
    
	private CSVEvaluateConfig()
	{InitCSV();
	}



	/// <summary>
	/// A failed load is not retried; later calls return the same instance.
	/// </summary>
	public static CSVEvaluateConfig Instance()
	{
		if( ms_kInstance == null )
		{
			ms_kInstance = new CSVEvaluateConfig();
		}
		return ms_kInstance;
	}
	
	public Item GetItem(int nIndex)
	{
		Item kItem = null;
		if( m_kItems.TryGetValue(nIndex, out kItem) )
		{
			return kItem;
		}
		return null;
	}
	
	private void InitCSV()
	{
		// A null asset is logged and the table is left empty.
		if (_asset == null)
		{
			Debug.LogError("_asset is null in InitCSV, the reason may be that CsvManager doesn't contain CSVEvaluateConfig");
			return;
		}
		if (IsLoaded == false)
		{
			Debug.LogError(" This should never happen. The logic must be wrong, since CsvManager should stay in PreloadAssets.");
			return;
		}

		string strText = null;

		// When TryDecrypt returns false, characters other than 0 and 255 are XORed with 255.
		if(!AESEncryptor.TryDecrypt(_asset.bytes, out strText))
		{
			char[] chars = _asset.text.ToCharArray();
			for(int i=0; i<chars.Length; ++i)
			{
				if(chars[i]==255 || chars[i]==0)
				{
					continue;
				}
				chars[i]=(char)(chars[i]^(char)255);
			}
			strText = new string(chars);
		}

		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(strText);
		MemoryStream stream = new MemoryStream(byteArray);
		StreamReader reader = null;
		int nOutterIterIndex = 4;
		int nInnerIterIndex = 0;

		try
		{
			reader = new StreamReader(stream, Encoding.UTF8);
			reader.ReadLine();
			reader.ReadLine();

			// The third line only sets nCountPerLine, the width for the mismatch check.
			string line = reader.ReadLine();
			string[] currLine = CSVReader.SplitCsvLine(line);
			int nCountPerLine = currLine.Length;
			line = reader.ReadLine();
			while (line != null)
			{
				currLine = CSVReader.SplitCsvLine(line);
				// Width mismatch is only logged; a row with fewer than 3 columns is skipped.
				if(currLine.Length!=nCountPerLine)
				{
					Debug.LogError( string.Format("ColumnNum is not equal in line {0} of CSVEvaluateConfig: {1} != {2}", nOutterIterIndex, currLine.Length, nCountPerLine));
				}
				Item item = new Item();
				nInnerIterIndex = 1;
				if(0 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 1 in Line {0} CSVEvaluateConfig", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// The only numeric column; empty or non-numeric text throws and ends the load,
				// keeping earlier rows.
				item.id = Convert.ToInt32(currLine[0]);
				nInnerIterIndex = 2;
				if(1 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 2 in Line {0} CSVEvaluateConfig", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// Kept as trimmed text, not parsed, so any content is accepted.
				item.strZhanliLimit = currLine[1].Trim();
				nInnerIterIndex = 3;
				if(2 >= currLine.Length)
				{
					Debug.LogError( string.Format("Column is less than 3 in Line {0} CSVEvaluateConfig", nOutterIterIndex) );
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				item.strReward = currLine[2].Trim();

				// Logged and skipped; the first row with that id is kept.
				if(m_kItems.ContainsKey(item.id))
				{
					Debug.LogError(string.Format("The id {0} is duplicated in CSVEvaluateConfig, line {1}", item.id, nOutterIterIndex));
					line = reader.ReadLine();
					nOutterIterIndex ++;
					continue;
				}
				// Added only once all three columns have been read.
				m_kItems.Add(item.id, item);
				line = reader.ReadLine();

				nOutterIterIndex ++;
			}
			
			reader.Close();
			reader.Dispose();
			
		}
		catch (Exception e)
		{
			Debug.LogError("CSVEvaluateConfig load failed");
			
			Debug.LogError(e.Message);

			Debug.LogError(string.Format("Error in CSVEvaluateConfig row:{0} col:{1} ", nOutterIterIndex, nInnerIterIndex));
			
			reader.Close();
			reader.Dispose();
		}
		finally
		{
			// Runs after both success and failure, releasing the asset and setting _asset to null.
			Resources.UnloadAsset(_asset);
			_asset = null;
		}
	}



	public bool GetId(int csvid, out int nValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			nValue = 0;
			return false;
		}
		nValue = item.id;
		return true;
	}
	/// <summary>
	/// Missing ids give false and an empty string; a stored empty cell gives true and an empty
	/// string.
	/// </summary>
	public bool GetZhanliLimit(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strZhanliLimit;
		return true;
	}
	public bool GetReward(int csvid, out string strValue)
	{
		Item item = GetItem(csvid);
		if(item == null)
		{
			strValue = string.Empty;
			return false;
		}
		strValue = item.strReward;
		return true;
	}



	/// <summary>
	/// One row: id from column 1, strZhanliLimit from column 2, strReward from column 3.
	/// </summary>
	public class Item
	{

		public int id; 
		public string strZhanliLimit; 
		public string strReward; 

	}
}
