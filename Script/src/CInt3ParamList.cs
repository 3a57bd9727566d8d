/*
 * Parses text like "1 2 3|4 5 6" into integer triples appended to m_kParamList. The constructor
 * empties the list, and GetList returns that same live list.
 */
using System.Collections.Generic;
using UnityEngine;

public class CInt3ParamList
{
	public List<SParamData3> m_kParamList = new List<SParamData3>();

    public CInt3ParamList()
    {
        Clear();
    }

    private void Clear()
    {
        m_kParamList.Clear();
    }

    public bool SetData(string rStrParam)
    {
        // Empty or single-space input counts as success and adds nothing. SetData never clears the
        // list, so repeated calls accumulate entries.
        if (rStrParam == string.Empty || rStrParam == " ")
        {
            return true;
        }

        string[] strParamList = rStrParam.Split('|');
        if (strParamList.Length <= 0)
        {
            return false;
        }
        for (int i = 0; i < strParamList.Length; ++i)
        {
            string[] strParam = strParamList[i].Split(' ');
			// Segments with fewer than three space-separated numbers are skipped, and numbers
			// after the third are ignored. A non-numeric token makes int.Parse throw.
			if(strParam[0] == null || strParam[0] == string.Empty)
				continue;

            if (strParam.Length < 3)
            {
                continue;
            }
            int nParam1 = int.Parse(strParam[0]);
            int nParam2 = int.Parse(strParam[1]);
            int nParam3 = int.Parse(strParam[2]);
            SParamData3 kData = new SParamData3 { m_iParam1 = nParam1, m_iParam2 = nParam2, m_iParam3 = nParam3 };
            m_kParamList.Add(kData);
        }
        return true;
    }
    public List<SParamData3> GetList()
    {
        return m_kParamList;
    }
}
