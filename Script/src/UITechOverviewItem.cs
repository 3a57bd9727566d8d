/*
 * Builds one soldier-type card of the tech overview, showing the type's icon, name and level, its
 * bonus bars, its restraint and special-attack bars, and the share of tech finished. SetMilitype
 * picks the type and its restraint target, and Update redraws the card through refreshUI whenever
 * the player's tech dirty flag changes. refreshUI rebuilds everything from the upgrade paths that
 * TechSystem returns, comparing the player's path against the full path for each value. The three
 * buttons hand the card's type to the owning UITechNew or to the help screen.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.Collections.Generic;
using sanguoprotocol;

public class UITechOverviewItem : MonoBehaviour
{
    /// <summary>
    /// Indexed by the int value of the card's type, so the enum values used must fall in 0..2.
    /// </summary>
    static private string[] TopTexName = 
    {
        "Icon_qiang_Tex",
        "Icon_gong_Tex",
        "Icon_qi_Tex",
    };

    /// <summary>
    /// Horizontal spacing between bonus bar cells; cell i sits at x = 2.5 + i * 7.
    /// </summary>
    static private float ProgressPos = 7.0f;

    /// <summary>
    /// Number of cells a bar gets when its rate equals the largest full-path rate of the three
    /// stats.
    /// </summary>
    static private int FullProgressCellCount = 21;

    /// <summary>
    /// Five bar sprites each; refreshUI switches them between "bar1" (filled) and "bar2" (empty).
    /// </summary>
    public UISprite[] m_kSpAtkSpr = new UISprite[5];
    public UISprite[] m_kRestraintSpr = new UISprite[5];

    /// <summary>
    /// Restraint target for each type, indexed by the type's int value in SetMilitype.
    /// </summary>
    static private EMiliType[] ResTarget = 
    {
        EMiliType.MT_QiBing,
        EMiliType.MT_QiangBing,
        EMiliType.MT_GongBing,
    };

    /// <summary>
    /// Start position of the first cell of the Wuli, Zhili and Bingli bars, in that order.
    /// </summary>
    static private Vector3[] ProgressCellInitPos = 
    {
        new Vector3(2.5f, -0.9138f, 2.0f),
        new Vector3(2.5f, -2.4771f, 2.0f),
        new Vector3(2.5f, -4.0317f, 2.0f),
    };


    public UITechNew m_kRoot         = null;

    public GameObject m_kSoldierUpgradeBtn = null;
    public GameObject m_kBtnHelp = null;
    
    public UITexture m_kTopSprite    = null;

    public UILabel m_kName           = null;

    public GameObject m_kWuliBonusProgressRoot = null;
    public GameObject m_kZhiliBonusProgressRoot = null;
    public GameObject m_kBingliBonusProgressRoot = null;

    public UILabel m_kWuliBonus = null;
    public UILabel m_kZhiliBonus = null;
    public UILabel m_kBingliBonus = null;

    public GameObject m_kWuliProgressCell = null;
    public GameObject m_kZhiliProgressCell = null;
    public GameObject m_kBingliProgressCell = null;
    
    public UILabel m_kSpAtkDesc      = null;
    

    EMiliType m_eMilitype = EMiliType.MT_QiangBing;
    EMiliType m_eRestraintTarget = EMiliType.MT_GongBing;

    public UILabel m_kResDesc        = null;

    public GameObject m_kEnterBtn    = null;

    public UILabel m_kFinishDesc     = null;


	/// <summary>
	/// Last tech dirty flag seen; Update redraws only on the first frame the player's flag differs
	/// from this value, which starts at 0.
	/// </summary>
	int m_nDirtyflag = 0; 
	
	void Start()
    {
        UIEventListener.Get(m_kSoldierUpgradeBtn).onClick += OnSoldierUpg;
        UIEventListener.Get(m_kEnterBtn).onClick += OnEnterTechDetail;
        UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;
	}

    /// <summary>
    /// Sets the type and looks up its restraint target; it does not redraw, so the card changes on
    /// the next dirty-flag change.
    /// </summary>
    public void SetMilitype(EMiliType eMilitype)
    {
        m_eMilitype           = eMilitype;
        m_eRestraintTarget    = ResTarget[(int)eMilitype];
    }

    void Update()
    {
		if(m_nDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Tech))
        {
			m_nDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Tech);
			refreshUI();
		}
	}
	
	/// <summary>
	/// Reads the player's tech data and the four upgrade paths, then rewrites every label and bar
	/// on the card.
	/// </summary>
	void refreshUI()
    {
        RenderUtility.LoadUITexture(m_kTopSprite, "UI/Tech/" + TopTexName[(int)m_eMilitype], RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_kTopSprite.MakePixelPerfect();
        m_kName.text = UTF8String.ms_StrMiliName[(int)m_eMilitype];

        m_kName.text = m_kName.text + " Lv." + PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)m_eMilitype].level;
        // The upgrade button shows only if a next soldier item exists and every tech item of this
        // type is at level 4 or higher; one lower item hides it.
        bool bEnable = true;
        {
            if(TechSystem.GetNextSoldierItem(m_eMilitype) == null)
            {
                bEnable = false;
            }
            else
            {
                for(int i = 0; i < SoldierTechDef.TECH_COUNT; i++)
                {
                    if(PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)m_eMilitype].itemsLevel[i] < 4)
                    {
                        bEnable = false;
                        break;
                    }
                }
            }
        }

        m_kSoldierUpgradeBtn.SetActive(bEnable);


        // Old bar cells are removed first, because the loops below add new cells rather than reuse
        // existing ones.
        ClearBonusCell();

        List<CSVSoldier.Item> kPlayerSoldierPath = TechSystem.GetPlayerSoldierUpgradePath(m_eMilitype);
        List<CSVSoldier.Item> kFullSoldierPath   = TechSystem.GetFullSoldierUpgradePath(m_eMilitype);
        List<CSVTechLevel.Item> kPlayerTechPath  = TechSystem.GetPlayerTechUpgradePath(m_eMilitype);
        List<CSVTechLevel.Item> kFullTechPath    = TechSystem.GetFullTechUpgradePath(m_eMilitype);


        // Current rates add up the bonuses of the player's soldier path and tech path, and full
        // rates add up those of the full paths.
        double fWuliRate = 0.0f;
        double fZhiliRate = 0.0f;
        double fBingliRate = 0.0f;

        double fFullWuliRate = 0.0f;
        double fFullZhiliRate = 0.0f;		
        double fFullBingliRate = 0.0f;

        foreach(CSVSoldier.Item kSoldierItem in kPlayerSoldierPath)
        {
            fWuliRate           += kSoldierItem.fWuliBonus;
            fZhiliRate          += kSoldierItem.fZhiliBonus;
            fBingliRate         += kSoldierItem.fBingliBonus;
        }

        foreach(CSVTechLevel.Item kTechItem in kPlayerTechPath)
        {
            fWuliRate           += kTechItem.fWuliBonus;
            fZhiliRate          += kTechItem.fZhiliBonus;
            fBingliRate         += kTechItem.fBingliBonus;
        }

        foreach(CSVSoldier.Item kSoldierItem in kFullSoldierPath)
        {
            fFullWuliRate           += kSoldierItem.fWuliBonus;
            fFullZhiliRate          += kSoldierItem.fZhiliBonus;
            fFullBingliRate         += kSoldierItem.fBingliBonus;
        }
        
        foreach(CSVTechLevel.Item kTechItem in kFullTechPath)
        {
            fFullWuliRate           += kTechItem.fWuliBonus;
            fFullZhiliRate          += kTechItem.fZhiliBonus;
            fFullBingliRate         += kTechItem.fBingliBonus;
        }

        // The rates are fractions shown as floored percents, e.g. 0.125 becomes 12.
        m_kWuliBonus.text = "[ffffff]" + ConstString.Force + "[-]" + string.Format(ConstString.BonusTextFormat, Mathf.Floor((float)fWuliRate * 100));
        m_kZhiliBonus.text = "[ffffff]" + ConstString.Intelligence + "[-]" + string.Format(ConstString.BonusTextFormat, Mathf.Floor((float)fZhiliRate * 100));
        m_kBingliBonus.text = "[ffffff]" + ConstString.Bingli + "[-]" + string.Format(ConstString.BonusTextFormat, Mathf.Floor((float)fBingliRate * 100));



        // The longest bar is scaled to the largest of the three full-path rates, so all three bars
        // share one scale.
        double MaxRate = 0.0f;
        if(fFullWuliRate > MaxRate)
            MaxRate = fFullWuliRate;
        if(fFullZhiliRate > MaxRate)
            MaxRate = fFullZhiliRate;
        if(fFullBingliRate > MaxRate)
            MaxRate = fFullBingliRate;


        // The cell count is truncated, e.g. a rate of 0.3 with MaxRate 0.9 gives (int)(21 * 0.3 /
        // 0.9) = 7 cells.
        int nWuliProgressCount = (int)(FullProgressCellCount * fWuliRate / MaxRate);
        int nZhiliProgressCount = (int)(FullProgressCellCount * fZhiliRate / MaxRate);
        int nBingliProgressCount = (int)(FullProgressCellCount * fBingliRate / MaxRate);

        

        for(int i = 0; i < nWuliProgressCount; i++)
        {
            GameObject kCell = NGUITools.AddChild(m_kWuliBonusProgressRoot, m_kWuliProgressCell);
            kCell.SetActive(true);
            kCell.name = "Item";
            kCell.transform.localPosition = new Vector3(ProgressCellInitPos[0].x + i * ProgressPos, ProgressCellInitPos[0].y, ProgressCellInitPos[0].z);
            // Each cell's scale is set to 9 by 21 after it is cloned.
            kCell.transform.localScale = new Vector3(9, 21, 1);
        }

        for(int i = 0; i < nZhiliProgressCount; i++)
        {
            GameObject kCell = NGUITools.AddChild(m_kZhiliBonusProgressRoot, m_kZhiliProgressCell);
            kCell.SetActive(true);
            kCell.name = "Item";
            kCell.transform.localPosition = new Vector3(ProgressCellInitPos[1].x + i * ProgressPos, ProgressCellInitPos[1].y, ProgressCellInitPos[1].z);
            kCell.transform.localScale = new Vector3(9, 21, 1);
        }

        for(int i = 0; i < nBingliProgressCount; i++)
        {
            GameObject kCell = NGUITools.AddChild(m_kBingliBonusProgressRoot, m_kBingliProgressCell);
            kCell.SetActive(true);
            kCell.name = "Item";
            kCell.transform.localPosition = new Vector3(ProgressCellInitPos[2].x + i * ProgressPos, ProgressCellInitPos[2].y, ProgressCellInitPos[2].z);
            kCell.transform.localScale = new Vector3(9, 21, 1);
        }

        // Only tech items whose nResMiliType matches this type's restraint target count toward
        // restraint; soldier items are not summed here.
        double fSoldierCurrRestrainRate = 0.0f;

        foreach(CSVTechLevel.Item kTechItem in kPlayerTechPath)
        {
            if(kTechItem.nResMiliType == (int)m_eRestraintTarget)
                fSoldierCurrRestrainRate += kTechItem.fResBonus;
        }
        

        m_kResDesc.text = "[FFFFFF]" + string.Format(ConstString.ResDecTextFormat, UTF8String.ms_StrMiliName[(int)m_eRestraintTarget]) + "[-]" + string.Format(ConstString.BonusTextFormat, Convert.ToInt32(fSoldierCurrRestrainRate*100));


        double fSoldierFullRestrainRate = 0.0f;
        
        foreach(CSVTechLevel.Item kTechItem in kFullTechPath)
        {
            if(kTechItem.nResMiliType == (int)m_eRestraintTarget)
                fSoldierFullRestrainRate += kTechItem.fResBonus;
        }

        {
			// Convert.ToInt32 rounds half to even, e.g. 0.1 / 0.25 * 5 = 2.0 gives 2 filled bars
			// and 2.5 would also give 2.
			int RestraintProgressCount = Convert.ToInt32(fSoldierCurrRestrainRate / fSoldierFullRestrainRate * 5);

            for(int i = 0; i < RestraintProgressCount; i++)
            {
                m_kRestraintSpr[i].spriteName = "bar1";
            }

            for(int i = RestraintProgressCount; i < 5; i++)
            {
                m_kRestraintSpr[i].spriteName = "bar2";
            }
        }
	
        m_kSpAtkDesc.text = "[ffffff]" + UTF8String.TechFirstDesc[(int)m_eMilitype] + "[-]";

		// Stays 0 for any type outside the three branches below, which leaves all five bars empty.
		int SpAtkProgressCount = 0;
		
		// Each branch adds up fSpAtkBonus over all four paths, counting only items whose
		// nSpAtkType matches TechSystem.MiliSpAtkType for this type, then fills up to five bars by
		// the current-to-full ratio.
		if(m_eMilitype == (int)ESoldierType.ST_Spear)
        {
            double fSpearCurrSpAtkRate = 0.0f;
            double fSpearFullSpAtkRate = 0.0f;

            foreach(CSVSoldier.Item kSoldierItem in kPlayerSoldierPath)
            {
                if(kSoldierItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fSpearCurrSpAtkRate += kSoldierItem.fSpAtkBonus;
            }
            foreach(CSVTechLevel.Item kTechItem in kPlayerTechPath)
            {
                if(kTechItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fSpearCurrSpAtkRate += kTechItem.fSpAtkBonus;
            }
            foreach(CSVSoldier.Item kSoldierItem in kFullSoldierPath)
            {
                if(kSoldierItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fSpearFullSpAtkRate += kSoldierItem.fSpAtkBonus;
            }
            foreach(CSVTechLevel.Item kTechItem in kFullTechPath)
            {
                if(kTechItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fSpearFullSpAtkRate += kTechItem.fSpAtkBonus;
            }
			
            m_kSpAtkDesc.text = m_kSpAtkDesc.text + string.Format(ConstString.BonusTextFormat, Convert.ToInt32(fSpearCurrSpAtkRate*100));
			
			SpAtkProgressCount = Convert.ToInt32(fSpearCurrSpAtkRate/fSpearFullSpAtkRate * 5);
		}
		else if(m_eMilitype == EMiliType.MT_GongBing)
		{
            double fCatCurrSpAtkRate = 0.0f;
            double fCatFullSpAtkRate = 0.0f;

            foreach(CSVSoldier.Item kSoldierItem in kPlayerSoldierPath)
            {
                if(kSoldierItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fCatCurrSpAtkRate += kSoldierItem.fSpAtkBonus;
            }
            foreach(CSVTechLevel.Item kTechItem in kPlayerTechPath)
            {
                if(kTechItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fCatCurrSpAtkRate += kTechItem.fSpAtkBonus;
            }
            foreach(CSVSoldier.Item kSoldierItem in kFullSoldierPath)
            {
                if(kSoldierItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fCatFullSpAtkRate += kSoldierItem.fSpAtkBonus;
            }
            foreach(CSVTechLevel.Item kTechItem in kFullTechPath)
            {
                if(kTechItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fCatFullSpAtkRate += kTechItem.fSpAtkBonus;
            }
			
            m_kSpAtkDesc.text = m_kSpAtkDesc.text + string.Format(ConstString.BonusTextFormat, Convert.ToInt32(fCatCurrSpAtkRate*100));

			SpAtkProgressCount = Convert.ToInt32(fCatCurrSpAtkRate/fCatFullSpAtkRate * 5);
        }
        else if(m_eMilitype == EMiliType.MT_QiBing)
        {
            double fHorseCurrSpAtkRate = 0.0f;
            double fHorseFullSpAtkRate = 0.0f;

            foreach(CSVSoldier.Item kSoldierItem in kPlayerSoldierPath)
            {
                if(kSoldierItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fHorseCurrSpAtkRate += kSoldierItem.fSpAtkBonus;
            }
            foreach(CSVTechLevel.Item kTechItem in kPlayerTechPath)
            {
                if(kTechItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fHorseCurrSpAtkRate += kTechItem.fSpAtkBonus;
            }
            foreach(CSVSoldier.Item kSoldierItem in kFullSoldierPath)
            {
                if(kSoldierItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fHorseFullSpAtkRate += kSoldierItem.fSpAtkBonus;
            }
            foreach(CSVTechLevel.Item kTechItem in kFullTechPath)
            {
                if(kTechItem.nSpAtkType == TechSystem.MiliSpAtkType[(int)m_eMilitype])
                    fHorseFullSpAtkRate += kTechItem.fSpAtkBonus;
            }
			
            m_kSpAtkDesc.text = m_kSpAtkDesc.text + string.Format(ConstString.BonusTextFormat, Convert.ToInt32(fHorseCurrSpAtkRate*100));

			SpAtkProgressCount = Convert.ToInt32(fHorseCurrSpAtkRate/fHorseFullSpAtkRate * 5);
        }

        // An index error while filling the bars is caught and logged together with the type, so
        // the rest of the refresh still runs.
        try
        {
            for(int i = 0; i < SpAtkProgressCount; i++)
            {
                m_kSpAtkSpr[i].spriteName = "bar1";
            }

            for(int i = SpAtkProgressCount; i < 5; i++)
            {
                m_kSpAtkSpr[i].spriteName = "bar2";
            }
        }
        catch(System.Exception e)
        {
            Debug.LogError(e.Message);
            Debug.LogError("mili: " + m_eMilitype);
        }

        // The share finished is the player's tech path length over 16 tech levels per step of the
        // full soldier path, e.g. 24 / (3 * 16) = 0.5 shows 50.
        float fTechFinishRate = kPlayerTechPath.Count / (float)(kFullSoldierPath.Count * 16);

        m_kFinishDesc.text = "[FFFFFF]" + ConstString.TechPercent + "[-]" + string.Format(ConstString.FinishDescFormat, Mathf.Floor(fTechFinishRate*100).ToString());

	}

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so childCount stays fixed during each
    /// loop; DetachChildren then unparents the dying cells at once, so the root holds only the
    /// cells refreshUI adds next.
    /// </summary>
    private void ClearBonusCell()
    {
        for(int i = 0; i < m_kWuliBonusProgressRoot.transform.childCount; i++)
        {
            Transform child = m_kWuliBonusProgressRoot.transform.GetChild(i);
            Destroy(child.gameObject);
        }

        m_kWuliBonusProgressRoot.transform.DetachChildren();


        for(int i = 0; i < m_kZhiliBonusProgressRoot.transform.childCount; i++)
        {
            Transform child = m_kZhiliBonusProgressRoot.transform.GetChild(i);
            Destroy(child.gameObject);
        }

        m_kZhiliBonusProgressRoot.transform.DetachChildren();


        for(int i = 0; i < m_kBingliBonusProgressRoot.transform.childCount; i++)
        {
            Transform child = m_kBingliBonusProgressRoot.transform.GetChild(i);
            Destroy(child.gameObject);
        }

        m_kBingliBonusProgressRoot.transform.DetachChildren();
    }
    /// <summary>
    /// Each button passes this card's type to the owning panel.
    /// </summary>
    void OnSoldierUpg(GameObject kGo)
    {
        m_kRoot.OnEnterSoldierUpgrade(m_eMilitype);
    }

    void OnEnterTechDetail(GameObject kGo)
    {
        m_kRoot.OnEnterDetail(m_eMilitype);
    }

    /// <summary>
    /// Opens the help screen with a different numeric argument for each of the three types; any
    /// other type opens nothing.
    /// </summary>
    void OnHelp(GameObject go)
    {
        if(m_eMilitype == (int)ESoldierType.ST_Spear)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 6, 0, null, null);
        }
        else if(m_eMilitype == EMiliType.MT_GongBing)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 7, 0, null, null);
        }
        else if(m_eMilitype == EMiliType.MT_QiBing)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 8, 0, null, null);
        }
    }
    
}
