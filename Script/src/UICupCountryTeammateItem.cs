/*
 * Setting Data on the base class calls RefreshData, which fills the row's labels from the
 * UITeammateItemData's player and then activates the row.
 */
using UnityEngine;
using sanguoprotocol;

/// <summary>
/// One teammate in the country war fight list: name, power and troops.
/// </summary>
public class UICupCountryTeammateItem : UIDragBaseItem
{
    public UILabel m_kLabName;
    public UILabel m_kLabZhanli;
    public UILabel m_kLabBingli;

    protected override void RefreshData()
    {
        UITeammateItemData kData = Data as UITeammateItemData;
        // Data that is null, of another type or without a player leaves the labels and the active
        // state as they were.
        if (kData == null || kData.teammate == null)
        {
            return;
        }
        m_kLabName.text = kData.teammate.strName;
        m_kLabZhanli.text = kData.teammate.zhanli.ToString();
        m_kLabBingli.text = kData.teammate.bingli.ToString();
        gameObject.SetActive(true);
    }

    public class UITeammateItemData
    {
        public CCPlayer teammate;
    }
}
