/*
 * Shows one rune-set row in a draggable list. RefreshData unpacks the UIRuneSetData assigned to
 * the row, then refreshUI loads the set icon, name, first effect description (or a fallback tip)
 * and count, and activates the row. Selection swaps the background sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRuneSetFilterItem : UIDragBaseItem
{
    /// <summary>
    /// Row payload: the rune set's table entry and the count shown beside it.
    /// </summary>
    public class UIRuneSetData
    {
        public CSVRuneSet.Item csvItem;
        public int nCount;
    }

    public UITexture m_kTexIcon;
    public UILabel m_kLabName;
    public UILabel m_kLabContent;
    public UILabel m_kCount;

    public UISprite m_kSpriteBg;

    private CSVRuneSet.Item m_kCsvItem;
    private int m_iCount;

    void Awake()
    {
        UIEventListener.Get(this.gameObject).onClick += OnDoClick;
    }

    void OnDoClick(GameObject go)
    {
    }

    public void SetSelected(bool bValue)
    {
        // Routes through OnDragSelect, so direct and drag selection produce the same background.
        OnDragSelect(bValue);
    }

    protected override void OnDragSelect(bool bSelected)
    {
        if (bSelected)
        {
            m_kSpriteBg.spriteName = "Button_Weapon_S03_Tex";
        }
        else
        {
            m_kSpriteBg.spriteName = "Button_Weapon_S04_Tex";
        }
    }

    protected override void RefreshData()
    {
        UIRuneSetData tData = Data as UIRuneSetData;
        m_kCsvItem = tData.csvItem;
        m_iCount = tData.nCount;
        refreshUI();
    }

    void refreshUI()
    {
        string strTex = SYSRuneSystem.Instance().GetRuneSetIconTex(m_kCsvItem.id);
        RenderUtility.LoadUITexture(m_kTexIcon, "Common/ResouceIcon/Small/" + strTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_kLabName.text = m_kCsvItem.name;
        List<string> vEffectDesc = SYSRuneSystem.Instance().GetRuneSetEffectDesc(m_kCsvItem.id);
        // Only the first effect description is shown; a set with none gets a fallback tip.
        if (vEffectDesc.Count > 0)
        {
            m_kLabContent.text = vEffectDesc[0];
        }
        else
        {
            m_kLabContent.text = ConstString.UI_Rune_SetTip05;
        }
        m_kCount.text = m_iCount.ToString();
        this.gameObject.SetActive(true);
    }
}
