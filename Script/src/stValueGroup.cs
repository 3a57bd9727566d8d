/*
 * Keeps an ordered list of integer key/value pairs with linear lookup by key, plus conversion to
 * and from sanguoprotocol.ValueGroup messages. Lookups return the first pair with a matching key,
 * while appends never check for duplicates, so one key can occur more than once. The add and
 * delete helpers create a pair at 0 on first use and keep totals non-negative and capped;
 * add_value_ex skips those checks.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Mutable pair. The find methods return this object itself, so changing it changes the group.
/// </summary>
public class stValuePair
{
    public int m_key;
    public int m_value;

    public stValuePair() { }
    public void set(int iKey, int iValue)
    {
        m_key = iKey;
        m_value = iValue;
    }
    public void clear()
    {
        m_key = 0;
        m_value = 0;
    }
};

public class stValueGroup
{
    /// <summary>
    /// Public and assignable; the methods treat a null list as empty rather than throwing.
    /// </summary>
    public List<stValuePair> m_arr_value_list = new List<stValuePair>();

    public int count()
    {
        if (null == m_arr_value_list)
            return 0;

        return m_arr_value_list.Count;
    }

    public bool is_empty()
    {
        return (null == m_arr_value_list || 0 == m_arr_value_list.Count);
    }

    public stValuePair find_pair_by_index(int iIndex)
    {
        if (null == m_arr_value_list)
            return null;

        if (iIndex < 0 || iIndex >= m_arr_value_list.Count)
            return null;

        return m_arr_value_list[iIndex];
    }

    public void push_back_pair(stValuePair value)
    {
        if (null == m_arr_value_list)
            return;

        m_arr_value_list.Add(value);
    }
    //返回pair.key=iKey的pair指针
    public stValuePair push_back_pair(int iKey, int iValue)
    {
        stValuePair pair = new stValuePair();
        pair.set(iKey, iValue);
        push_back_pair(pair);
        return find_pair_by_key(iKey);
    }
    public int get_key_by_index(int iIndex)
    {
        stValuePair pair = find_pair_by_index(iIndex);
        if (null != pair)
        {
            return pair.m_key;
        }
        return 0;
    }
    public int get_value_by_index(int iIndex)
    {
        stValuePair pair = find_pair_by_index(iIndex);
        if (null != pair)
        {
            return pair.m_value;
        }
        return 0;
    }
    public int get_value(int iKey)
    {
        if (null == m_arr_value_list)
            return 0;

        for (int ii = 0; ii < m_arr_value_list.Count; ii++)
        {
            if (m_arr_value_list[ii].m_key == iKey)
            {
                return m_arr_value_list[ii].m_value;
            }
        }
        return 0;
    }
    public void set_value(int iKey, int iValue)
    {
        stValuePair pair = find_pair_by_key(iKey);
        if (null == pair)
        {
            pair = push_back_pair(iKey, iValue);
            return;
        }
        pair.m_value = iValue;
    }
    /// <summary>
    /// Example: 1,999,999,990 plus 50 is capped at 2,000,000,000 and succeeds. Once a pair is at or
    /// above the cap, further adds return false. A missing key first gets a pair at 0, which stays
    /// even if the add then fails.
    /// </summary>
    public bool add_value(int iKey, int iValue, int iMaxValue = 2000000000)
    {
        if (iValue < 0 || iMaxValue <= 0)
            return false;

        if (iValue == 0)
            return true;

        stValuePair pair = find_pair_by_key(iKey);
        if (null == pair)
        {
            pair = push_back_pair(iKey, 0);
            if (null == pair)
                return false;
        }

        int nHaveValue = pair.m_value;
        if (nHaveValue >= iMaxValue)
            return false;

        int nValue = nHaveValue + iValue;
        // Catches int wraparound: 1,500,000,000 plus 1,000,000,000 wraps negative and is refused,
        // leaving the stored value unchanged.
        if (nValue < 0)
            return false;

        if (nValue > iMaxValue)
            nValue = iMaxValue;

        pair.m_value = nValue;
        return true;
    }

    /// <summary>
    /// No sign or cap checks: negative amounts subtract, the total can drop below zero, and
    /// overflow wraps.
    /// </summary>
    public bool add_value_ex(int iKey, int iValue)
    {
        if (0 == iValue)
            return true;

        stValuePair pair = find_pair_by_key(iKey);
        if (null == pair)
        {
            pair = push_back_pair(iKey, 0);
            if (null == pair)
                return false;
        }

        int nHaveValue = pair.m_value;
        int nValue = nHaveValue + iValue;

        pair.m_value = nValue;
        return true;
    }

    /// <summary>
    /// Fails without any change for a missing key or a value that is too small. A pair brought down
    /// to 0 stays in the list.
    /// </summary>
    public bool del_value(int iKey, int iValue)
    {
        if (iValue < 0)
            return false;

        if (iValue == 0)
            return true;

        stValuePair pair = find_pair_by_key(iKey);
        if (null == pair)
        {
            return false;
        }

        if (pair.m_value < iValue)
            return false;

        pair.m_value -= iValue;
        return true;
    }
    public stValuePair find_pair_by_key(int iKey)
    {
        if (null == m_arr_value_list)
            return null;

        for (int ii = 0; ii < m_arr_value_list.Count; ii++)
        {
            if (m_arr_value_list[ii].m_key == iKey)
            {
                return m_arr_value_list[ii];
            }
        }

        return null;
    }
    /// <summary>
    /// Removes only the first pair with the key.
    /// </summary>
    bool remove_key(int iKey)
    {
        if (null == m_arr_value_list)
            return false;

        for (int ii = 0; ii < m_arr_value_list.Count; ii++)
        {
            if (m_arr_value_list[ii].m_key == iKey)
            {
                m_arr_value_list.RemoveAt(ii);
                return true;
            }
        }
        return false;
    }
    void clear()
    {
        if (null == m_arr_value_list)
            return;

        m_arr_value_list.Clear();
    }

    /// <summary>
    /// Always returns a group with a non-null values list, with pairs in list order; the list is
    /// empty for a null or empty input.
    /// </summary>
    public static sanguoprotocol.ValueGroup fill_msg_from_vg(stValueGroup svg)
    {
        sanguoprotocol.ValueGroup tempGroup = new sanguoprotocol.ValueGroup();
        tempGroup.values = new List<sanguoprotocol.ValuePair>();

        if (svg != null)
        {
            if (svg.count() > 0)
            {
                for (int i = 0; i < svg.count(); i++)
                {
                    stValuePair pair = svg.find_pair_by_index(i);
                    sanguoprotocol.ValuePair vp = new sanguoprotocol.ValuePair();
                    vp.key = pair.m_key;
                    vp.value = pair.m_value;
                    tempGroup.values.Add(vp);
                }
            }
        }
        return tempGroup;
    }

    /// <summary>
    /// Uses push_back_pair, so duplicate keys in the message become separate pairs in the same
    /// order.
    /// </summary>
    public static stValueGroup parse_vg_from_msg(sanguoprotocol.ValueGroup vg)
    {
        stValueGroup p = new stValueGroup();

        if (vg != null && vg.values != null)
        {
            for (int i = 0; i < vg.values.Count; i++)
            {
                sanguoprotocol.ValuePair vp = vg.values[i];
                p.push_back_pair(vp.key, vp.value);
            }
        }
        return p;
    }

    /// <summary>
    /// Produces one group per message entry; a null entry yields an empty group.
    /// </summary>
    public static List<stValueGroup> parse_vg_list_from_msg(List<sanguoprotocol.ValueGroup> vgList)
    {
        List<stValueGroup> tempList = new List<stValueGroup>();
        if (vgList != null)
        {
            for (int i = 0; i < vgList.Count; i++)
            {
                tempList.Add(parse_vg_from_msg(vgList[i]));
            }
        }
        return tempList;
    }
}
