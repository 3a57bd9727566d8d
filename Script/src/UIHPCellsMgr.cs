/*
 * Draws a segmented vertical health bar made of fixed HP cells, followed by extra cells for a
 * XiongShi value and then extra cells for a shield. SetTotalHP fixes the HP worth of one cell as a
 * tenth of the total. The other setters turn their values into cell counts through properties that
 * raise a dirty flag only when a count actually changes. RefreshCells then lays out the visible
 * cells from bottom to top, cloning sprites for the extra kinds as needed and hiding any surplus.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHPCellsMgr : MonoBehaviour
{
    private float m_fTotalHP;                           // 总生命值
    private float m_fHP;                                // 生命值
    private float m_fXiongShiPoint;                     // 凶兽的生命值，直接针对面板生命值进行处理
    private float m_fShieldPoint;                       // 护盾值
    /// <summary>
    /// HP per cell, set by SetTotalHP. The HP, XiongShi and shield setters all divide by it, so
    /// SetTotalHP must be called before them.
    /// </summary>
    private float m_fCellHP;                            // 血格份额
    private bool m_bIsDirty;                            // 血条变动标记

    private int m_fTotalCellCount;                      // 总血格子数
    private int m_fHPCellCount;                         // 剩余血量格子数
    private int m_fXiongShiCellCount;                   // 凶兽血量格子数
    private int m_fShieldPointCount;                    // 护盾值格子数

    /// <summary>
    /// Height that RefreshCells shares out over the total cell count minus one. m_fSpacingHeight is
    /// the gap taken off each sprite's height.
    /// </summary>
    private float m_fTotalMutableHeight = 105.82f;
    private float m_fSpacingHeight = 0.75f;

    public List<UISprite> m_kHPCells = new List<UISprite>();          // 血格子
    public List<UISprite> m_kXiongShiCells = new List<UISprite>();    // 凶兽
    public List<UISprite> m_kShieldCells = new List<UISprite>();      // 护盾值

    /// <summary>
    /// Each count property sets m_bIsDirty only on a real change, so setting the same value again
    /// causes no relayout.
    /// </summary>
    private int TotalCellCount {
        set
        {
            if(m_fTotalCellCount != value)
            {
                m_fTotalCellCount = value;
                m_bIsDirty = true;
            }
        }
        get
        {
            return m_fTotalCellCount;
        }
    }

    private int HPCellCount {
        set
        {
            if(m_fHPCellCount != value)
            {
                m_fHPCellCount = value;
                m_bIsDirty = true;
            }
        }
        get
        {
            return m_fHPCellCount;
        }
    }

    private int XiongShiCellCount {
        set
        {
            if(m_fXiongShiCellCount != value)
            {
                m_fXiongShiCellCount = value;
                m_bIsDirty = true;
            }
        }
        get
        {
            return m_fXiongShiCellCount;
        }
    }

    private int ShieldPointCellCount {
        set
        {
            if(m_fShieldPointCount != value)
            {
                m_fShieldPointCount = value;
                m_bIsDirty = true;
            }
        }
        get
        {
            return m_fShieldPointCount;
        }
    }

    public void RefreshCells()
    {
        // Returns at once unless a count has changed since the last refresh.
        if (m_bIsDirty == false)
            return;

        m_bIsDirty = false;

        // With the default ten cells, each step is 105.82 / 9 ≈ 11.76 and each sprite is 11.76 −
        // 0.75 ≈ 11.01 high. Adding extra cells makes every cell thinner.
        float fCellHeight = m_fTotalMutableHeight / (TotalCellCount - 1);
        float fSpriteHeight = fCellHeight - m_fSpacingHeight;

        // Cell 1 is the clone source for extra cells, and cell 0 only supplies the x and z
        // position. The loop below never moves or hides cell 0.
        GameObject poCellObj = m_kHPCells[1].gameObject;
        Vector3 kCellPosition = m_kHPCells[0].transform.localPosition;
        // y starts half a step below -24, so the first cell placed, after one step, is centred
        // half a step above -24.
        kCellPosition.y = -24f - (fCellHeight / 2.0f);

        Vector3 kCellScale = poCellObj.transform.localScale;
        kCellScale.y = fSpriteHeight;

        // 血条前面的十个格子
        for(int i = 1; i < 10; i++)
        {
            // Cell i is shown only while i < HPCellCount, and y advances only for shown cells, so
            // the extra cells stack directly above the last shown HP cell. For example, 250 HP out
            // of 1000 gives HPCellCount 3, so cells 1 and 2 are placed.
            if(i < HPCellCount)
            {
                kCellPosition.y += fCellHeight;
                m_kHPCells[i].gameObject.transform.localPosition = kCellPosition;
                m_kHPCells[i].gameObject.transform.localScale = kCellScale;
                m_kHPCells[i].spriteName = "blood_1";
                m_kHPCells[i].gameObject.SetActive(true);

            }
            else
            {
                m_kHPCells[i].gameObject.SetActive(false);
            }
        }
            
        for(int i = 0; i < XiongShiCellCount; ++i)
        {
            kCellPosition.y += fCellHeight;
            // Sprites are cloned from cell 1 under the same parent only when the list is too
            // short. The lists never shrink; surplus entries are deactivated afterward.
            if(i >= m_kXiongShiCells.Count)
            {
                GameObject poNewObj = Instantiate(poCellObj);
                poNewObj.transform.parent = poCellObj.transform.parent;
                m_kXiongShiCells.Add(poNewObj.GetComponent<UISprite>());
            }
            m_kXiongShiCells[i].gameObject.transform.localPosition = kCellPosition;
            m_kXiongShiCells[i].gameObject.transform.localScale = kCellScale;
            m_kXiongShiCells[i].spriteName = "sheild_1";
            m_kXiongShiCells[i].gameObject.SetActive(true);
        }

        for(int i = XiongShiCellCount; i < m_kXiongShiCells.Count; ++i)
        {
            m_kXiongShiCells[i].gameObject.SetActive(false);
        }

        // Shield cells continue upward from the last XiongShi cell, using the same position, scale
        // and cloning rules.
        for(int i = 0; i < ShieldPointCellCount; ++i)
        {
            kCellPosition.y += fCellHeight;
            if(i >= m_kShieldCells.Count)
            {
                GameObject poNewObj = Instantiate(poCellObj);
                poNewObj.transform.parent = poCellObj.transform.parent;
                m_kShieldCells.Add(poNewObj.GetComponent<UISprite>());
            }
            m_kShieldCells[i].gameObject.transform.localPosition = kCellPosition;     
            m_kShieldCells[i].gameObject.transform.localScale = kCellScale;
            m_kShieldCells[i].spriteName = "purple_1";
            m_kShieldCells[i].gameObject.SetActive(true);
        }

        for(int i = ShieldPointCellCount; i < m_kShieldCells.Count; ++i)
        {
            m_kShieldCells[i].gameObject.SetActive(false);
        }

    }

    public void SetTotalHP(float value)
    {
        m_fTotalHP = value;
        // A tenth of the total, so ten full cells stand for full HP. For example, a total of 1000
        // gives 100 per cell.
        m_fCellHP = m_fTotalHP / 10.0f;

    }

    public void SetHP(float value)
    {
        m_fHP = value;
        // Rounds up, so any leftover HP still shows a cell: 250 / 100 = 2.5 gives 3.
        HPCellCount = Mathf.CeilToInt(m_fHP / m_fCellHP);
        // Every setter recomputes the total as the ten fixed HP cells plus both extra kinds.
        TotalCellCount = 10 + XiongShiCellCount + ShieldPointCellCount;

    }

    public void SetXiongShiPoint(float value)
    {
        m_fXiongShiPoint = value;
        XiongShiCellCount = Mathf.CeilToInt(m_fXiongShiPoint / m_fCellHP);
        TotalCellCount = 10 + XiongShiCellCount + ShieldPointCellCount;
    }

    public void SetShieldPoint(float value)
    {
        m_fShieldPoint = value;
        ShieldPointCellCount = Mathf.CeilToInt(m_fShieldPoint / m_fCellHP);
        // Shield cells are capped at 80. For example, 9000 shield at 100 per cell would give 90,
        // which is cut to 80.
        if(ShieldPointCellCount > 80)
        {
            ShieldPointCellCount = 80;
        }
        TotalCellCount = 10 + XiongShiCellCount + ShieldPointCellCount;
    }
}
