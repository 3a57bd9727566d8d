/*
 * Draws one row of the card-selection drag list. When the panel assigns Data, RefreshData accepts
 * either a UICardSelect.UICardData or a boxed int guid. It then fills name, level, stats and icons
 * from one of two sources: in special battles, the troop warrior found by commander csv id,
 * otherwise the owned card found by guid. For UICardData rows the power line becomes a bonus
 * prompt for the requested ability, and the coop marker lights when a coop bonus applies.
 * OnDragSelect mirrors the panel's selection state on the check mark.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UICardSelectItem : UIDragBaseItem
{
    int m_nGuid = -1;
    int m_nCommonderId = 0;        
    ECardAbility m_eType = ECardAbility.CA_None;    
    public GameObject m_kCheckState;
    public UILabel m_kName;
    public UILabel m_kLevel;
    public UITexture m_kMiliTypeIcon;
    public UITexture m_kCountryIcon;
    public UILabel m_kWuli;
    public UILabel m_kZhili;
    public UILabel m_kBingli;
    public UILabel m_kZhanli;
    public GameObject m_kObjAttr;
    public UIPrompt m_kSelectPrompt;
    public GameObject m_kWarriorDisplay;
    public GameObject m_kEmptyDisplay;
    public GameObject m_kObjCoop;   //合击
    
    UIPortraitByGuid m_kUIPortraitByGuid;

    public void SetGuid(int nGuid)
    {
        
    }

    /// <summary>
    /// Assigned only from UICardData rows; for a boxed int row they keep whatever values were last
    /// stored in this item.
    /// </summary>
    private EBattleType m_eBattleType;
    private int m_nTroopGroupIndex;

    protected override void RefreshData()
    {
        // True only for UICardData rows. It switches the power line to the ability bonus prompt
        // further down.
        bool bIsPrompt = false;
        UICardSelect.UICardData data = Data as UICardSelect.UICardData;
        if (data != null)
        {
            m_nGuid = data.guid;
            m_nCommonderId = data.commonderid;
            m_eType = data.eType;
            bIsPrompt = true;
            m_eBattleType = data.eBattleType;
            m_nTroopGroupIndex = data.nTroopGroupIndex;
        }
        else
        {
            m_nGuid = (int)Data;
        }
        // In this branch the lookup uses m_nCommonderId, which UICardSelect sets to the row's own
        // csv id in special battles. With no warrior the row shows its empty display.
        if (SYSBuduiSystem.IsSpecialBattle(m_eBattleType))
        {
            sanguoprotocol.WarriorDesc war = SYSBuduiSystem.GetTroopWarriorByCsvId(m_nCommonderId, m_eBattleType, m_nTroopGroupIndex);
            m_kWarriorDisplay.SetActive(war != null);
            m_kEmptyDisplay.SetActive(war == null);
            if(m_kUIPortraitByGuid != null)
                m_kUIPortraitByGuid.gameObject.SetActive(war != null);

            if (war != null)
            {
                int csvid = war.csvid;

                // The portrait is created once, on the first refresh that has something to show;
                // later refreshes reuse it and only repoint and toggle it.
                if (m_kUIPortraitByGuid == null)
                {
                    m_kUIPortraitByGuid = UICardFactory.GetUIPortraitByGuid();
                    UIManager.AddChild(gameObject, m_kUIPortraitByGuid.gameObject);
                    m_kUIPortraitByGuid.gameObject.transform.localPosition = new Vector3(-157, 0, -5);
                }
                m_kUIPortraitByGuid.SetCard(csvid);
                // The rebel fate icon is set only when this check passes for the warrior's csv id
                // and skill id.
                if (Singleton<SYSCardSystem>.Instance().IsFinishRebelFateDisanxi(csvid, war.nSkillID))
                {
                    m_kUIPortraitByGuid.m_kUIPortrait.SetRebelFateIconWithoutCheck();
                }

                m_kUIPortraitByGuid.gameObject.SetActive(true);

                m_kWuli.text = ConstString.ForceWithColon + "[ffd700]" + war.nForce + "[-]";
                m_kZhili.text = ConstString.IntelligenceWithColon + "[ffd700]" + war.nIntelligence + "[-]";
                m_kBingli.text = ConstString.StrengthWithColon + "[ffd700]" + war.nTroops + "[-]";
                // Power is twice the sum of the three stats: force 80, intelligence 70 and troops
                // 50 display as 400.
                m_kZhanli.text = ConstString.UI_Weapon_Zhanli + "[ffd700]" + (2 * (war.nForce + war.nIntelligence + war.nTroops)) + "[-]";

                CSVCard.Item card = CSVCard.Instance().GetItem(csvid);
                m_kName.text = card.strName;
                // Chinese and Japanese text gets a name scale of 24; every other language gets 20.
                switch (Singleton<SdkInterface>.Instance().Data.Language)
                {
                    case RegionLanguage.SimpleChinese:
                    case RegionLanguage.TraditionalChinese:
                    case RegionLanguage.Japanese:
                        m_kName.transform.localScale = new Vector3(24, 24, 1);
                        break;
                    default:
                        m_kName.transform.localScale = new Vector3(20, 20, 1);
                        break;
                }

                m_kLevel.text = "Lv. " + war.nLevel;

                // The variable names are crossed, but each path reaches the matching texture: the
                // path built from nMiliType loads into m_kMiliTypeIcon, and the country icon path
                // into m_kCountryIcon.
                string countryIconPath = "UI/BigCard/icon_miliType" + war.nMiliType + "_Tex";

                string miliTypeIconPath = Singleton<SYSCardSystem>.Instance().GetCountryIcon(csvid);

                // The coop marker is always hidden for special battle warriors.
                m_kObjCoop.SetActive(false);

                RenderUtility.LoadUITexture(m_kMiliTypeIcon, countryIconPath,
        RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                RenderUtility.LoadUITexture(m_kCountryIcon, miliTypeIconPath,
        RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            }
        }
        else
        {
            // Normal path: the card is looked up by guid, and a missing card switches the row to
            // its empty display.
            Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);

            m_kWarriorDisplay.SetActive(card != null);
            m_kEmptyDisplay.SetActive(card == null);
            if (m_kUIPortraitByGuid != null)
                m_kUIPortraitByGuid.gameObject.SetActive(card != null);

            if (card != null)
            {
                if (m_kUIPortraitByGuid == null)
                {
                    m_kUIPortraitByGuid = UICardFactory.GetUIPortraitByGuid();
                    UIManager.AddChild(gameObject, m_kUIPortraitByGuid.gameObject);
                    m_kUIPortraitByGuid.gameObject.transform.localPosition = new Vector3(-157, 0, -5);
                }
                m_kUIPortraitByGuid.SetGuid(m_nGuid);
                m_kUIPortraitByGuid.gameObject.SetActive(true);

                CSVCard.Item cardItem = CSVCard.Instance().GetItem(card.GetCsvId());

                int nForceValue = 0;
                int nIntellValue = 0;
                int nStrengthValue = 0;
                int nZhanli = 0;

                // The same null bonusDict is passed by ref to all four ability queries.
                Dictionary<ECardBonusType, int> bonusDict = null;
                Singleton<SYSCardSystem>.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Wuli, out nForceValue, null, ref bonusDict);
                Singleton<SYSCardSystem>.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Zhili, out nIntellValue, null, ref bonusDict);
                Singleton<SYSCardSystem>.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Bingli, out nStrengthValue, null, ref bonusDict);
                Singleton<SYSCardSystem>.Instance().GetCardAbility(m_nGuid, null, ECardAbility.CA_Zhanli, out nZhanli, null, ref bonusDict);

                m_kWuli.text = ConstString.ForceWithColon + "[ffd700]" + nForceValue + "[-]";
                m_kZhili.text = ConstString.IntelligenceWithColon + "[ffd700]" + nIntellValue + "[-]";
                m_kBingli.text = ConstString.StrengthWithColon + "[ffd700]" + nStrengthValue + "[-]";

                bool bCoop = false;
                string strLevel = "Lv. " + card.GetLevel();

                //选择界面需要显示属性值附加信息
                if (bIsPrompt == true)
                {
                    double fValue = 0;
                    // Morale is the card's base morale bonus scaled by the coop percent: base 10
                    // with a rate of 0.2 shows 12. Any positive rate lights the coop marker.
                    if (m_eType == ECardAbility.CA_Morale)
                    {
                        Card c = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);
                        if (c != null)
                        {
                            double fBaseValue = c.BattleMoraleBonus();
                            double fAddRate = Singleton<SYSCardSystem>.Instance().CoopBonusPercent(m_nCommonderId, m_nGuid);
                            fValue = fBaseValue * (1 + fAddRate);
                            if (fAddRate > 0)
                            {
                                bCoop = true;
                            }
                        }
                    }
					else if(m_eType == ECardAbility.CA_JueXing)
					{
						// For CA_JueXing the displayed value is the card's GetJueXingLevel result.
						fValue = card.GetJueXingLevel();
					}
                    else
                    {
                        // Other abilities add the retinue bonus to the coop bonus between
                        // commander and card. Only a positive coop part lights the marker.
                        int nBonusByBuilding = Singleton<SYSCardSystem>.Instance().GetCoopBonusByGuid(m_nCommonderId, m_nGuid, m_eType);
                        fValue = 
                            Singleton<SYSCardSystem>.Instance().GetRetinueBonusByGuid(m_nGuid, m_eType) + nBonusByBuilding;

                        if (nBonusByBuilding > 0)
                        {
                            bCoop = true;
                        }
                    }

                    string strPrompt = string.Empty;
                    if (m_eType == ECardAbility.CA_Wuli)
                    {
                        strPrompt = ConstString.Force + " + ";
                    }
                    else if (m_eType == ECardAbility.CA_Zhili)
                    {
                        strPrompt = ConstString.Intelligence + " + ";
                    }
                    else if (m_eType == ECardAbility.CA_Bingli)
                    {
                        strPrompt = ConstString.Strength + " + ";
                    }
                    else if (m_eType == ECardAbility.CA_Morale)
                    {
                        strPrompt = ConstString.InitialMorale + " + ";
                    }
					else if(m_eType == ECardAbility.CA_JueXing)
					{
						strPrompt = ConstString.UI_SmritiNotice10;    
					}
                    // The value shows up to two decimals, so 12.5 prints as 12.5 and 12.0 as 12.
                    // Ability types outside the branches above get no label text, only the value.
                    strPrompt += " [ffd700]" + StringHelper.SafeStringFormat("{0:0.##}", new object[] { fValue }) + "[-]";


                    // School rows replace the level with power, move and rescale the labels, hide
                    // m_kObjAttr, and list the team and self school skills with their quality
                    // names, or a fallback notice when there is no team skill name.
                    if (m_eType == ECardAbility.CA_School) //学院技能
                    {
                        strLevel = ConstString.UI_Weapon_Zhanli + nZhanli;

                        m_kLevel.pivot = UIWidget.Pivot.Right;
                        m_kLevel.transform.localPosition = new Vector3(40, 526, -9);
                        m_kLevel.transform.localScale = new Vector3(20, 20, 1);

                        string schoolSkillName = Singleton<SYSSchool>.Instance().GetSchoolSkillName(m_nGuid, card.GetSchoolSkill(), ESchoolSkillType.ESST_Team);
                        string schoolSelfSkillName = Singleton<SYSSchool>.Instance().GetSchoolSkillName(m_nGuid, card.GetSchoolSkill(), ESchoolSkillType.ESST_Self);
                        //品质
                        int nSchoolSkillQuailty = Singleton<SYSSchool>.Instance().GetSchoolSkillQuailty(card.GetSchoolSkill(), ESchoolSkillType.ESST_Team);
                        int nSelfSchoolSkillQuailty = Singleton<SYSSchool>.Instance().GetSchoolSkillQuailty(card.GetSchoolSkill(), ESchoolSkillType.ESST_Self);
                        //学院技能
                        if (!string.IsNullOrEmpty(schoolSkillName))
                        {
                            strPrompt = string.Format(ConstString.UI_School_Notice16, ConstString.Lan("UI_School_Quailty" + nSchoolSkillQuailty), schoolSkillName);
                            strPrompt += "\n" + string.Format(ConstString.UI_School_Notice16, ConstString.Lan("UI_School_Quailty" + nSelfSchoolSkillQuailty), schoolSelfSkillName);
                        }
                        else
                        {
                            strPrompt = ConstString.UI_School_Notice14;
                        }

                        m_kObjAttr.SetActive(false);

                        m_kZhanli.transform.localPosition = new Vector3(-270, 505, -9);
                        m_kZhanli.transform.localScale = new Vector3(20, 20, 1);
                        m_kZhanli.lineWidth = 315;
                    }
                    m_kZhanli.text = strPrompt;

                }
                else
                {
                    // Plain int rows show the card's power instead of a bonus prompt.
                    m_kZhanli.text = ConstString.UI_Weapon_Zhanli + "[ffd700]" + nZhanli + "[-]";
                }

                m_kObjCoop.SetActive(bCoop);

                m_kName.text = card.Name();

                switch (Singleton<SdkInterface>.Instance().Data.Language)
                {
                    case RegionLanguage.SimpleChinese:
                    case RegionLanguage.TraditionalChinese:
                    case RegionLanguage.Japanese:
                        m_kName.transform.localScale = new Vector3(24, 24, 1);
                        break;
                    default:
                        m_kName.transform.localScale = new Vector3(20, 20, 1);
                        break;
                }

                m_kLevel.text = strLevel;

                string miliTypeIconPath = Singleton<SYSCardSystem>.Instance().GetMiliTypeIcon(m_nGuid);
                string countryIconPath = Singleton<SYSCardSystem>.Instance().GetCountryIcon(card.GetCsvId());

                RenderUtility.LoadUITexture(m_kMiliTypeIcon, miliTypeIconPath,
        RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                RenderUtility.LoadUITexture(m_kCountryIcon, countryIconPath,
        RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            }
        }

        m_kSelectPrompt.SetData(0);
    }

    /// <summary>
    /// The check mark follows the selection state the panel reports.
    /// </summary>
    protected override void OnDragSelect(bool selected)
    {
        
        m_kCheckState.gameObject.SetActive(selected);
    }
}
