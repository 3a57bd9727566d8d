/*
 * Fills a tip entry with a name, an optional fighting-capacity line and content text, and places
 * the divider line below the content according to how tall the content label has grown.
 */
using UnityEngine;

public class UITextTipItem : MonoBehaviour
{
    public UILabel m_kLabName = null;
    public UILabel m_kLabZhanli = null;
    public UILabel m_kLabContent = null;

    public GameObject m_kLine = null;

    private float fOffset;
    private float fDefaultOffset = 75.0f;
        
    public void SetData(string strName, string strContent, string strLevel, int nZhanli)
    {  
        // The level is appended after a space only when it is non-empty.
        m_kLabName.text = strLevel != string.Empty? strName + " " + strLevel : strName;

        // A zero or negative value clears the fighting-capacity line.
        if(nZhanli <= 0)
        {
            m_kLabZhanli.text = string.Empty;
        }
        else
        {
            m_kLabZhanli.text = "[ffe07a]" + ConstString.FightingCapacity + "[-]" + nZhanli;
        }
        m_kLabContent.text = strContent;

        // Each unit of label height beyond 1 moves the line down by the label's y scale, e.g.
        // height 3 with scale 20 gives 75 - 40 = 35.
        fOffset = fDefaultOffset - (m_kLabContent.relativeSize.y - 1) * m_kLabContent.transform.localScale.y;

        m_kLine.transform.localPosition = new Vector3(0.0f, fOffset, -5.0f);
        
        return;
    }
    
    /// <summary>
    /// Uses the same growth as SetData plus 25, e.g. 75 + 40 + 25 = 140 for the same label.
    /// </summary>
    public Vector3 GetOffset()
    {
        return new Vector3(0, fDefaultOffset + (m_kLabContent.relativeSize.y - 1) * m_kLabContent.transform.localScale.y + 25, 0);
    }
}
