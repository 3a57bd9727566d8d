/*
 * Plain data holders: a rune's card CSV id with an index, and a background index.
 */
using UnityEngine;

public class RuneItem
{
    public int m_nCardCSVID;
    public int m_nIndex;
}

public class RuneBgItem 
{
    public int m_nIndex;
}
