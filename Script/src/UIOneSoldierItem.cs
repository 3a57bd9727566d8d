/*
 * Drives the tech screen for one troop type. It shows the accumulated attribute bonuses, each tech
 * slot's name, image, level pips, next-level bonus text and tech power cost, and the troop
 * building upgrade button. SetMiliType selects the type, reveals special-attack lines for some
 * types and redraws. After that, Update redraws whenever the PlayerData dirty counters for tech or
 * base assets move. Awake wires the buttons and fills the two-dimensional pip grid, which
 * refreshUI needs. Tech clicks are checked against the level cap and tech power before
 * TechSystem.TechUpgrade is called.
 */
using UnityEngine;
using sanguoprotocol;

/// <summary>
/// 兵种科技界面 单个聚焦兵种界面
/// </summary>
public class UIOneSoldierItem : MonoBehaviour
{
    public UITechNew m_kUIRoot;
    /// <summary>
    /// NGUI colour markup: text after this prefix in a label is drawn green.
    /// </summary>
    static string fontColor = "[03A51b]";

    public UITexture m_soldierTex;

    public UILabel m_soldierName;

    public UILabel m_totalWuliBonus;
    public UILabel m_totalZhiliBonus;
    public UILabel m_totalBingliBonus;
    public UILabel m_kTotalSpAtkRadiusBonus;
    public UILabel m_kTotalSpAtkBonus;

    public GameObject m_soldierUpgBtn;

    /// <summary>
    /// m_kTechUpgBtn holds the click targets and m_arrTechBtn the visuals shown or hidden; both are
    /// indexed by tech slot.
    /// </summary>
    public GameObject[] m_kTechUpgBtn = new GameObject[SoldierTechDef.TECH_COUNT];
    public GameObject[] m_arrTechBtn = new GameObject[SoldierTechDef.TECH_COUNT];

    public UISprite[] m_arrTech1Lvl = new UISprite[SoldierTechDef.MAX_TECH_LEVEL];
    public UISprite[] m_arrTech2Lvl = new UISprite[SoldierTechDef.MAX_TECH_LEVEL];
    public UISprite[] m_arrTech3Lvl = new UISprite[SoldierTechDef.MAX_TECH_LEVEL];
    public UISprite[] m_arrTech4Lvl = new UISprite[SoldierTechDef.MAX_TECH_LEVEL];

    /// <summary>
    /// Unity does not serialize multidimensional arrays, so Awake fills this grid from the four
    /// per-row arrays.
    /// </summary>
    public UISprite[,] m_arrTechLvl = new UISprite[SoldierTechDef.TECH_COUNT, SoldierTechDef.MAX_TECH_LEVEL];

    //科技名称Label
    public UILabel[] m_arrTechName = new UILabel[SoldierTechDef.TECH_COUNT];
    //科技图片
    public UITexture[] m_arrTechImage = new UITexture[SoldierTechDef.TECH_COUNT];
    //加成文字
    public UILabel[] m_arrTechBonus = new UILabel[SoldierTechDef.TECH_COUNT * 3];
    public UILabel[] m_kResBonus = new UILabel[SoldierTechDef.TECH_COUNT];
    public UITexture[] m_kTechPowerSpr = new UITexture[SoldierTechDef.TECH_COUNT];
    public UILabel[] m_kTechPowerNeed = new UILabel[SoldierTechDef.TECH_COUNT];

    /// <summary>
    /// These hold the last seen PlayerData dirty counters; a mismatch in Update triggers a redraw.
    /// </summary>
    private int m_nDirtyflag = 0;//脏数据标记
    private int m_nAssetDirtyflag = 0;
    private EMiliType m_eMilitype;

    /// <summary>
    /// Index 0 is the sprite for an unreached level and indices 1 to 4 for reached ones. refreshUI
    /// reads index j + 1, so MAX_TECH_LEVEL must not exceed 4.
    /// </summary>
    private static string[] TechLvlSpr = { "shengjizhishi2", "shengjizhishi", "shengjizhishi", "shengjizhishi", "shengjizhishi" };
    private static float TexScale = 0.77f;

    public void SetMiliType(EMiliType eMilitype)
    {
        m_eMilitype = eMilitype;

       
        // Only these three types switch on the fourth resource line and one special-attack line.
        // The method only ever activates these labels.
        if (m_eMilitype == EMiliType.MT_JunQi)
        {
            m_kResBonus[3].gameObject.SetActive(true);
            m_kTotalSpAtkBonus.gameObject.SetActive(true);
        }
        else if (m_eMilitype == EMiliType.MT_GongBing)
        {
            m_kResBonus[3].gameObject.SetActive(true);
            m_kTotalSpAtkRadiusBonus.gameObject.SetActive(true);
        }
        else if (m_eMilitype == EMiliType.MT_QiBing)
        {
            m_kResBonus[3].gameObject.SetActive(true);
            m_kTotalSpAtkBonus.gameObject.SetActive(true);
        }

        // refreshUI reads m_eMilitype throughout, so the type is stored before redrawing.
        refreshUI();
    }

    void Awake()
    {
        for (int i = 0; i < SoldierTechDef.TECH_COUNT; i++)
        {
            // All tech buttons share one handler, and OnTechUpgrade finds the slot by comparing
            // the sender with each button.
            UIEventListener.Get(m_kTechUpgBtn[i]).onClick += OnTechUpgrade;
        }
        UIEventListener.Get(m_soldierUpgBtn).onClick += OnSoldierUpgrade;
        for (int i = 0; i < SoldierTechDef.MAX_TECH_LEVEL; i++)
        {
            m_arrTechLvl[0, i] = m_arrTech1Lvl[i];
            m_arrTechLvl[1, i] = m_arrTech2Lvl[i];
            m_arrTechLvl[2, i] = m_arrTech3Lvl[i];
            m_arrTechLvl[3, i] = m_arrTech4Lvl[i];
        }
    }

    void OnTechUpgrade(GameObject kGo)
    {
        int nIndex = -1;
        for (int i = 0; i < SoldierTechDef.TECH_COUNT; i++)
        {
            if (kGo == m_kTechUpgBtn[i])
            {
                nIndex = i;
                break;
            }
        }

        // Level 4 is treated as the slot's cap here, the same threshold used for showing the
        // building upgrade button.
        if (PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)m_eMilitype].itemsLevel[nIndex] >= 4)
        {
            return;
        }

        var t = TechSystem.GetNextTechLevelItem(m_eMilitype, nIndex);
        if (t == null)
        {
            return;
        }
        // nStar is the tech power cost of the next level. If the player lacks it, a notice is
        // shown and nothing is sent.
        if (t.nStar > SYSInfoSystem.Instance().GetTechPower())
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.TechPowerNotEnough);
            return;
        }
        // No redraw is made here; the panel updates when the DTI_Tech dirty counter changes and
        // Update notices it.
        TechSystem.TechUpgrade(m_eMilitype, nIndex);
    }

    void OnSoldierUpgrade(GameObject kGo)
    {
        m_kUIRoot.OnEnterSoldierUpgrade(m_eMilitype);
    }

    // Update is called once per frame
    void Update()
    {
        // The two checks are independent, so if both counters change in the same frame, refreshUI
        // runs twice.
        if (PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Tech) != m_nDirtyflag)
        {
            refreshUI();
            m_nDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Tech);
        }
        // 资源数据发生变化，刷新科技等级的按钮是否显示
        if (PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets) != m_nAssetDirtyflag)
        {
            refreshUI();
            m_nAssetDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
        }
    }

    /// <summary>
    /// Rebuilds every label, texture and button state from PlayerData and TechSystem on each call.
    /// It keeps no state besides what it writes to the widgets.
    /// </summary>
    void refreshUI()
    {
        m_soldierName.text = TechSystem.GetCurrentSoldierItem(m_eMilitype).strName;

        // text change and pic change

        var upgList = TechSystem.GetPlayerSoldierUpgradePath(m_eMilitype);
        // Bonuses from the upgrade path and the before path are added into the current totals,
        // while the current path is added into the green increment shown after the plus sign.
        var currentTechPath = TechSystem.GetPlayerBeforeTechPath(m_eMilitype);
        var nextTechPath = TechSystem.GetPlayerCurrentTechPath(m_eMilitype);

        //第一个参数为已升级完成的科技加成
        //第二个参数为未升级科技的加成


        double beforeTechWuliBonus = 0;
        double beforeTechZhiliBonus = 0;
        double beforeTechBingliBonus = 0;
        double beforeTechSpAtkBonus = 0;
        double beforeTechSpAtkRadiusBonus = 0;

        //下一个科技加成
        double nextTechWuliBonus = 0;
        double nextTechZhiliBonus = 0;
        double nextTechBingliBonus = 0;
        double nextTechSpAtkBonus = 0;
        double nextTechSpAtkRadiusBonus = 0;

        // A special-attack bonus counts only when the item's type equals this troop's entry in
        // MiliSpAtkType. The radius bonus is checked against the same table.
        foreach (var upg in upgList)
        {
            beforeTechWuliBonus += upg.fWuliBonus;
            beforeTechZhiliBonus += upg.fZhiliBonus;
            beforeTechBingliBonus += upg.fBingliBonus;
            if (upg.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
            {
                beforeTechSpAtkBonus += upg.fSpAtkBonus;
            }
            if (upg.nSpAtkRadiusType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
            {
                beforeTechSpAtkRadiusBonus += upg.fSpAtkRadiusBonus;  //  兵种提升部分
            }
        }

        //兵营科技面板大字
        foreach (var upg in currentTechPath)
        {
            beforeTechWuliBonus += upg.fWuliBonus;
            beforeTechZhiliBonus += upg.fZhiliBonus;
            beforeTechBingliBonus += upg.fBingliBonus;
            if (upg.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
            {
                beforeTechSpAtkBonus += upg.fSpAtkBonus;
            }
            if (upg.nSpAtkRadiusType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
            {
                beforeTechSpAtkRadiusBonus += upg.fSpAtkRadiusBonus;
            }
        }

        foreach (var item in nextTechPath)
        {
            nextTechWuliBonus += item.fWuliBonus;
            nextTechZhiliBonus += item.fZhiliBonus;
            nextTechBingliBonus += item.fBingliBonus;
            if (item.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
            {
                nextTechSpAtkBonus += item.fSpAtkBonus;
            }
            if (item.nSpAtkRadiusType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
            {
                nextTechSpAtkRadiusBonus += item.fSpAtkRadiusBonus;
            }
        }

        // With a current bonus of 0.15 and a next bonus of 0.05, the label reads "Force: 15%
        // +[03A51b](5%)", with the bracketed part in green.
        m_totalWuliBonus.text = ConstString.Force + ": " + Mathf.CeilToInt((float)beforeTechWuliBonus * 100) + "%"  //it's important to ceil this value. since double value is not really accurate .
                        + " +" + fontColor + "(" + Mathf.CeilToInt((float)nextTechWuliBonus * 100) + "%)";
        m_totalZhiliBonus.text = ConstString.Intelligence + ": " + Mathf.CeilToInt((float)beforeTechZhiliBonus * 100) + "%"    //it's important to ceil this value. since double value is not really accurate .
                        + " +" + fontColor + "(" + Mathf.CeilToInt((float)nextTechZhiliBonus * 100) + "%)";
        m_totalBingliBonus.text = ConstString.Strength + ": " + Mathf.CeilToInt((float)beforeTechBingliBonus * 100) + "%"    //it's important to ceil this value. since double value is not really accurate .
                        + " +" + fontColor + "(" + Mathf.CeilToInt((float)nextTechBingliBonus * 100) + "%)";
        m_kTotalSpAtkBonus.text = ConstString.AttackEnhance + ": " + Mathf.CeilToInt((float)beforeTechSpAtkBonus * 100) + "%"
                        + " +" + fontColor + "(" + Mathf.CeilToInt((float)nextTechSpAtkBonus * 100) + "%)";
        m_kTotalSpAtkRadiusBonus.text = ConstString.AttackRangeEnhance + ": " + Mathf.CeilToInt((float)beforeTechSpAtkRadiusBonus * 100) + "%"
                        + " +" + fontColor + "(" + Mathf.CeilToInt((float)nextTechSpAtkRadiusBonus * 100) + "%)";

        // curLevel is the troop building's level; each slot's name and image come from the tech
        // item for that level and slot.
        int curLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)m_eMilitype].level;
        for (int i = 0; i < SoldierTechDef.TECH_COUNT; i++)
        {
            m_arrTechName[i].text = COLOR.ms_colorBlue + TechSystem.GetTechItem(m_eMilitype, curLevel, i).strTechName;
            RenderUtility.LoadUITexture(m_arrTechImage[i], "UI/Tech/" + TechSystem.GetTechItem(m_eMilitype, curLevel, i).strTechImg, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

            // The button is shown and its collider enabled only when a next level exists and the
            // player's tech power covers its nStar.
            if (TechSystem.GetNextTechLevelItem(m_eMilitype, i) != null
                && SYSInfoSystem.Instance().GetTechPower() >= TechSystem.GetNextTechLevelItem(m_eMilitype, i).nStar)
            {
                m_arrTechBtn[i].SetActive(true);
                m_kTechUpgBtn[i].collider.enabled = true;
            }
            else
            {
                m_arrTechBtn[i].SetActive(false);
                m_kTechUpgBtn[i].collider.enabled = false;
            }

            // now level
            for (int j = 0; j < SoldierTechDef.MAX_TECH_LEVEL; j++)
            {
                // With itemsLevel[i] = 2, pips 0 and 1 get TechLvlSpr[1] and [2], and every later
                // pip gets TechLvlSpr[0].
                if (j + 1 <= PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)m_eMilitype].itemsLevel[i])
                {
                    m_arrTechLvl[i, j].spriteName = TechLvlSpr[j + 1];
                }
                else
                {
                    m_arrTechLvl[i, j].spriteName = TechLvlSpr[0];
                }
            }
        }

        //刷新每个科技的描述和图标
        for (int i = 0; i < SoldierTechDef.TECH_COUNT; i++)
        {
            double totalTechWuliBonus = 0;
            double totalTechZhiliBonus = 0;
            double totalTechBingliBonus = 0;
            double totalTechResBonus = 0;
            // A null result marks a slot with no next level; it is handled as complete below.
            var nextTechLevelItem = TechSystem.GetNextTechLevelItem(m_eMilitype, i);

            if (nextTechLevelItem != null)
            {
                if (nextTechLevelItem.nResMiliType == (int)TechSystem.ResTarget[(int)m_eMilitype])
                {
                    totalTechResBonus += nextTechLevelItem.fResBonus;
                }
                // Totals start from the next level's values and add the slot's current path, so
                // the text shows the cumulative bonus once that level is reached.
                totalTechWuliBonus = nextTechLevelItem.fWuliBonus;
                totalTechZhiliBonus = nextTechLevelItem.fZhiliBonus;
                totalTechBingliBonus = nextTechLevelItem.fBingliBonus;

                var currTechPath = TechSystem.GetPlayerCurrentTechPath(m_eMilitype, i);
                foreach (var item in currTechPath)
                {
                    if (item.nResMiliType == (int)TechSystem.ResTarget[(int)m_eMilitype])
                    {
                        totalTechResBonus += item.fResBonus;
                    }
                    totalTechWuliBonus += item.fWuliBonus;
                    totalTechZhiliBonus += item.fZhiliBonus;
                    totalTechBingliBonus += item.fBingliBonus;
                }
                m_kTechPowerSpr[i].gameObject.SetActive(true);
                m_kTechPowerNeed[i].text = "";
            }
            else
            {
                // Slot i owns bonus labels i*3 to i*3+2. When the slot is complete, the first
                // label shows the completion text and the other two are cleared further down.
                m_arrTechBonus[i * 3].text = ConstString.UpgradeIsComplete;
            }

            if (nextTechLevelItem != null)
            {
                int lineOfDesc = 0;
                if (totalTechWuliBonus != 0)
                {
                    m_arrTechBonus[i * 3 + lineOfDesc].text = ConstString.ForceWithColon + " +" + Mathf.CeilToInt((float)totalTechWuliBonus * 100) + "%";//武力+
                    ++lineOfDesc;
                }
                if (totalTechZhiliBonus != 0)
                {
                    m_arrTechBonus[i * 3 + lineOfDesc].text = ConstString.IntelligenceWithColon + " +" + Mathf.CeilToInt((float)totalTechZhiliBonus * 100) + "%";
                    ++lineOfDesc;
                }
                if (totalTechBingliBonus != 0)
                {
                    m_arrTechBonus[i * 3 + lineOfDesc].text = ConstString.StrengthWithColon + " +" + Mathf.CeilToInt((float)totalTechBingliBonus * 100) + "%";
                    ++lineOfDesc;
                }
                for (int j = lineOfDesc; j < 3; j++)
                {
                    m_arrTechBonus[i * 3 + j].text = "";
                }
                if (totalTechResBonus != 0)
                {
                    // The resource line names the target troop from ResTarget and shows the bonus
                    // as a whole percentage, rounded up.
                    m_kResBonus[i].text = string.Format(ConstString.UpgDescTextFormat1, UTF8String.ms_StrMiliName[(int)TechSystem.ResTarget[(int)m_eMilitype]], ConstString.KillAndWound, Mathf.CeilToInt((float)totalTechResBonus * 100));
                }
                else
                {
                    m_kResBonus[i].text = "";
                }
                m_kTechPowerSpr[i].gameObject.SetActive(true);
                m_kTechPowerNeed[i].text = nextTechLevelItem.nStar.ToString();
            }
            else
            {
                m_arrTechBonus[i * 3 + 1].text = "";
                m_arrTechBonus[i * 3 + 2].text = "";
                m_kResBonus[i].text = "";
                m_kTechPowerSpr[i].gameObject.SetActive(false);
                m_kTechPowerNeed[i].text = "";
            }
        }

        // After the texture loads, MakePixelPerfect resizes the widget to the texture's native
        // size.
        RenderUtility.LoadUITexture(m_soldierTex, "UI/Tech/" + TechSystem.GetCurrentSoldierItem(m_eMilitype).strImgName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_soldierTex.MarkAsChanged();
        m_soldierTex.MakePixelPerfect();

        //是否显示兵营升级按钮
        bool bShowUpgradeBigSoldierBuildingBtn = true;

        {
            // The building upgrade button appears only when every slot has reached level 4 and the
            // building level is below 5. With slot levels 4, 4, 4, 3 it stays hidden.
            for (int i = 0; i < SoldierTechDef.TECH_COUNT; i++)
            {
                if (PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)m_eMilitype].itemsLevel[i] < 4)
                {
                    bShowUpgradeBigSoldierBuildingBtn = false;
                    break;
                }
            }
            if (PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)m_eMilitype].level >= 5)
            {
                bShowUpgradeBigSoldierBuildingBtn = false;
            }
        }

        m_soldierUpgBtn.SetActive(bShowUpgradeBigSoldierBuildingBtn);
    }

}
