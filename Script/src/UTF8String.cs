/*
 * Builds display text for the game UI from the ConstString text table, the CSV data tables and
 * SYSInfoSystem, and holds several string arrays indexed by small integer codes. The static
 * constructor fills most of the arrays the first time any member of the class is touched.
 * Initialise fills the four military-name and quality arrays, which stay null until it runs. The
 * Get, Battle, Activity and Broadcast helpers keep no state: each picks a ConstString entry
 * through an if or switch chain, fills it with string.Format, or wraps parts in colour tags
 * through AddColor. Unmatched codes mostly give string.Empty, though a few helpers return a
 * fallback text instead.
 */
using UnityEngine;

public class UTF8String
{
    /// <summary>
    /// Filled only by Initialise, with three entries in the order spear, bow, cavalry, so a
    /// military type code of 0 to 2 indexes it directly.
    /// </summary>
    public static string[] ms_arrStrMiliName;
	public static string[] ms_StrMiliName;
	/// <summary>
	/// Five card quality names from white to diamond, filled by Initialise; ms_arrFilterQuality
	/// follows the same five-step order for filter labels.
	/// </summary>
	public static string[] ms_arrCardQuality;
    public static string[] ms_arrFilterQuality;
	/// <summary>
	/// Filled by the static constructor rather than Initialise, so it can be read without calling
	/// Initialise first.
	/// </summary>
	public static string[] TechFirstDesc;
	/// <summary>
	/// Slot 0 is an empty string, so the three advanced-level texts sit at indices 1 to 3;
	/// ms_strAdvLevel holds its three level texts from index 0.
	/// </summary>
	public static string[] ms_strSacrAdvLevel;
	public static string[] ms_strAdvLevel;
	public static string[] ms_strSacrQuality;
	public static string[] ms_arrCountryName;
	public static string[] ms_arrAdvancedName;
    public static string[] m_kChatType;
    public static string[] m_kCharacterNameError;

    /// <summary>
    /// Builds new arrays on every call, replacing the previous ones. It must run before anything
    /// reads ms_arrStrMiliName, ms_StrMiliName, ms_arrCardQuality or ms_arrFilterQuality, because
    /// the static constructor leaves these four null.
    /// </summary>
    public static void Initialise()
    {
        ms_arrStrMiliName = new string[] { ConstString.MilitaryTypeSpear, ConstString.MilitaryTypeBow, ConstString.MilitaryTypeCavalry };
        ms_StrMiliName = new string[] {ConstString.MilitaryName1,ConstString.MilitaryName2,ConstString.MilitaryName3};
        ms_arrCardQuality = new string[]{
            ConstString.CardQualityWhite,
            ConstString.CardQualityBlack,
            ConstString.CardQualitySilver,
            ConstString.CardQualityGold,
            ConstString.CardQualityDiamond
         };
        ms_arrFilterQuality = new string[]{
            ConstString.FilterQualityWhite,
            ConstString.FilterQualityBlack,
            ConstString.FilterQualitySliver,
            ConstString.FilterQualityGold,
            ConstString.FilterQualityDiamond
         };
    }
	
	/// <summary>
	/// Runs once, before the first access to any static member of UTF8String, including a call to
	/// Initialise. It builds every array except the four that Initialise fills.
	/// </summary>
	static UTF8String()
    {
		TechFirstDesc = new string[] { 
			ConstString.DamageTypeSpear ,
			ConstString.DamageTypeBow,
			ConstString.DamageTypeCavalry
		};
		
		// The leading empty entry shifts the three levels to indices 1 to 3, so an advance level
		// number can be used as the index with no subtraction.
		ms_strSacrAdvLevel = new string[] { ""
			, ConstString.AdvancedLevelReal
			, ConstString.AdvancedLevelGhost
			, ConstString.AdvancedLevelGod
		};
		
		ms_strAdvLevel = new string[] {
			ConstString.LevelReal
			, ConstString.LevelGhost
			, ConstString.LevelGod
		};
		
		ms_strSacrQuality = new string[] { 
			ConstString.QualityWhiteColour
			, ConstString.QualityBlackColour
			, ConstString.QualitySliverColour
			, ConstString.QualityGoldColour
			, ConstString.QualityDiamondColour
		};
		
		ms_arrCountryName = new string[] {
			ConstString.CountryName1
			, ConstString.CountryName2
			, ConstString.CountryName3
			, ConstString.CountryName4
		};
		
		ms_arrAdvancedName = new string[] {
			ConstString.CardBrowse_Pu
			, ConstString.CardBrowse_Zhen
			, ConstString.CardBrowse_Gui
			, ConstString.CardBrowse_Shen
		};

        m_kChatType = new string[] { ConstString.ChatType1, ConstString.ChatType2};

        m_kCharacterNameError = new string[] { ConstString.CharacterNameError1, ConstString.CharacterNameError2, ConstString.CharacterNameError3 };

		// The check runs only after every array above is built, and it only logs. A static
		// constructor never runs a second time, so if ConstString was not ready, these arrays keep
		// whatever ConstString returned at that moment.
		if( !ConstString.Initialized)
        {
			Debug.LogError( "ConstString must be initialized before UTF8String is used");
		}
	}
	
    // 转生提示信息
    public static string GetAdvancedErrorDesc( int nAdvLevel )
    {
        // The level is compared as an int against the EAdvanceLevel values. Only the Ghost and God
        // levels have a hint text; every other level, including the first, gets string.Empty.
        if ( nAdvLevel == (int)EAdvanceLevel.AL_Ghost )
        {
            return (ConstString.AdvancedErrorDescLevel2);
        }
        else if ( nAdvLevel == (int)EAdvanceLevel.AL_God )
        {
            return (ConstString.AdvancedErrorDescLevel3);
        }
        else
            return (string.Empty);
    }

    /// <summary>
    /// The 50-entry table is rebuilt on every call, so each call reads the current ConstString
    /// values MWName0 to MWName49.
    /// </summary>
    public static string GetMWeaponMaterialName(int iType)
    {
        string[] kStrType = { 
            ConstString.MWName0,
            ConstString.MWName1,
            ConstString.MWName2,
            ConstString.MWName3,
            ConstString.MWName4,
            ConstString.MWName5,
            ConstString.MWName6,
            ConstString.MWName7,
            ConstString.MWName8,
            ConstString.MWName9,
            ConstString.MWName10,
            ConstString.MWName11,
            ConstString.MWName12,
            ConstString.MWName13,
            ConstString.MWName14,
            ConstString.MWName15,
            ConstString.MWName16,
            ConstString.MWName17,
            ConstString.MWName18,
            ConstString.MWName19,
            ConstString.MWName20,
            ConstString.MWName21,
            ConstString.MWName22,
            ConstString.MWName23,
            ConstString.MWName24,
            ConstString.MWName25,
            ConstString.MWName26,
            ConstString.MWName27,
            ConstString.MWName28,
            ConstString.MWName29,
            ConstString.MWName30,
            ConstString.MWName31,
            ConstString.MWName32,
            ConstString.MWName33,
            ConstString.MWName34,
            ConstString.MWName35,
            ConstString.MWName36,
            ConstString.MWName37,
            ConstString.MWName38,
            ConstString.MWName39,
            ConstString.MWName40,
            ConstString.MWName41,
            ConstString.MWName42,
            ConstString.MWName43,
            ConstString.MWName44,
            ConstString.MWName45,
            ConstString.MWName46,
            ConstString.MWName47,
            ConstString.MWName48,
            ConstString.MWName49        
        };
        
        // Bounds check on the code. For example, iType 49 gives MWName49, while 50 or -1 gives the
        // literal text "Empty" and not string.Empty.
        if (iType >= 0 && iType < kStrType.Length)
        {
            return kStrType[iType];
        }

        return "Empty";
       
    }

    /// <summary>
    /// Limit levels map to descriptions by exact match. Any level below 10 gives Desc0. Levels 10,
    /// 20, 30, 40 and 50 give Desc1 to Desc5. Levels 55 to 95 in steps of 5 give Desc6 to Desc14.
    /// Any other value, such as 15 or 100, falls through to Desc15.
    /// </summary>
    public static string GetUpgradeLimitDesc( int nLimitLevel )
    {
        if( nLimitLevel < 10 )
        {
            return ConstString.UpgradeLimitDesc0;
        }
        else if( nLimitLevel == 10 )
        {
            return ConstString.UpgradeLimitDesc1;
        }
        else if( nLimitLevel == 20 )
        {
            return ConstString.UpgradeLimitDesc2;
        }
        else if( nLimitLevel == 30 )
        {
            return ConstString.UpgradeLimitDesc3;
        }
        else if( nLimitLevel == 40 )
        {
            return ConstString.UpgradeLimitDesc4;
        }
        else if( nLimitLevel == 50 )
        {
            return ConstString.UpgradeLimitDesc5;
        }
        else if( nLimitLevel == 55 )
        {
            return ConstString.UpgradeLimitDesc6;
        }
        else if( nLimitLevel == 60 )
        {
            return ConstString.UpgradeLimitDesc7;
        }
        else if( nLimitLevel == 65 )
        {
            return ConstString.UpgradeLimitDesc8;
        }
        else if( nLimitLevel == 70 )
        {
            return ConstString.UpgradeLimitDesc9;
        }
        else if( nLimitLevel == 75 )
        {
            return ConstString.UpgradeLimitDesc10;
        }
        else if( nLimitLevel == 80 )
        {
            return ConstString.UpgradeLimitDesc11;
        }
        else if( nLimitLevel == 85 )
        {
            return ConstString.UpgradeLimitDesc12;
        }
        else if( nLimitLevel == 90 )
        {
            return ConstString.UpgradeLimitDesc13;
        }
        else if( nLimitLevel == 95 )
        {
            return ConstString.UpgradeLimitDesc14;
        }
        else
        {
            return ConstString.UpgradeLimitDesc15;
        }
    }
	
	/// <summary>
	/// The range must be from 1 to 19. With a friendly target the text is SkillRangeDesc(nRange -
	/// 1), and with an enemy target it is SkillRangeDesc(nRange + 18). For example, range 5 gives
	/// Desc4 for allies and Desc23 for enemies. Any range outside 1 to 19 falls through to
	/// string.Empty.
	/// </summary>
	public static string GetSkillRangeDesc( int nRange, 
										    bool bEnemyTarget )
    {
        if( !bEnemyTarget )
        {                                       
            if( nRange == 1 )
            {
                return ConstString.SkillRangeDesc0;
            }
            else if( nRange == 2 )
            {
                return ConstString.SkillRangeDesc1;
            }
            else if( nRange == 3 )
            {
                return ConstString.SkillRangeDesc2;
            }
            else if( nRange == 4 )
            {
                return ConstString.SkillRangeDesc3;
            }
            else if( nRange == 5 )
            {
                return ConstString.SkillRangeDesc4;
            }
            else if( nRange == 6 )
            {
                return ConstString.SkillRangeDesc5;
            }
            else if( nRange == 7 )
            {
                return ConstString.SkillRangeDesc6;
            }
            else if( nRange == 8 )
            {
                return ConstString.SkillRangeDesc7;
            }
            else if( nRange == 9 )
            {
                return ConstString.SkillRangeDesc8;
            }
            else if( nRange == 10 )
            {
                return ConstString.SkillRangeDesc9;
            }
            else if( nRange == 11 )
            {
                return ConstString.SkillRangeDesc10;
            }
            else if( nRange == 12 )
            {
                return ConstString.SkillRangeDesc11;
            }
            else if( nRange == 13 )
            {
                return ConstString.SkillRangeDesc12;
            }
            else if( nRange == 14 )
            {
                return ConstString.SkillRangeDesc13;
            }
            else if( nRange == 15 )
            {
                return ConstString.SkillRangeDesc14;
            }
            else if( nRange == 16 )
            {
                return ConstString.SkillRangeDesc15;
            }
            else if( nRange == 17 )
            {
                return ConstString.SkillRangeDesc16;
            }
            else if( nRange == 18 )
            {
                return ConstString.SkillRangeDesc17;
            }
            else if( nRange == 19 )
            {
                return ConstString.SkillRangeDesc18;
            }
        }
        else
        {
            if( nRange == 1 )
            {
                return ConstString.SkillRangeDesc19;
            }
            else if( nRange == 2 )
            {
                return ConstString.SkillRangeDesc20;
            }
            else if( nRange == 3 )
            {
                return ConstString.SkillRangeDesc21;
            }
            else if( nRange == 4 )
            {
                return ConstString.SkillRangeDesc22;
            }
            else if( nRange == 5 )
            {
                return ConstString.SkillRangeDesc23;
            }
            else if( nRange == 6 )
            {
                return ConstString.SkillRangeDesc24;
            }
            else if( nRange == 7 )
            {
                return ConstString.SkillRangeDesc25;
            }
            else if( nRange == 8 )
            {
                return ConstString.SkillRangeDesc26;
            }
            else if( nRange == 9 )
            {
                return ConstString.SkillRangeDesc27;
            }
            else if( nRange == 10 )
            {
                return ConstString.SkillRangeDesc28;
            }
            else if( nRange == 11 )
            {
                return ConstString.SkillRangeDesc29;
            }
            else if( nRange == 12 )
            {
                return ConstString.SkillRangeDesc30;
            }
            else if( nRange == 13 )
            {
                return ConstString.SkillRangeDesc31;
            }
            else if( nRange == 14 )
            {
                return ConstString.SkillRangeDesc32;
            }
            else if( nRange == 15 )
            {
                return ConstString.SkillRangeDesc33;
            }
            else if( nRange == 16 )
            {
                return ConstString.SkillRangeDesc34;
            }
            else if( nRange == 17 )
            {
                return ConstString.SkillRangeDesc35;
            }
            else if( nRange == 18 )
            {
                return ConstString.SkillRangeDesc36;
            }
            else if( nRange == 19 )
            {
                return ConstString.SkillRangeDesc37;
            }
        }
			

        // Reached only when nRange lies outside 1 to 19 in either branch.
        return string.Empty;
    }

    /// <summary>
    /// Pay mode 0 means money only, 1 means card soul only, 2 means card soul or money, and 3 means
    /// card soul and money. All four modes share OpenUnitTextFormat. Modes 0 and 1 pass three
    /// arguments, and modes 2 and 3 pass five. Any other mode returns string.Empty.
    /// </summary>
    public static string GetOpenUnitText(int nPayMode, int nMoney, int nCardSoul)
    {
        string content = string.Empty;
        string open = ConstString.NeedToPay;
        string cost = ConstString.CanCost; 
        string money = ConstString.OpenTheResourceProduceWithMoney;
        string soul = ConstString.OpenTheResourceProduceWithSoul;      
        string orpay = ConstString.CardSoulOrPay;
        string andpay = ConstString.CardSoulAndPay;      
        if (nPayMode == 0)
        {
            // Mode 0 is the only one that opens with the NeedToPay text; the card soul modes open
            // with CanCost.
            content = string.Format(ConstString.OpenUnitTextFormat, open, nMoney, money);
        }
        else if (nPayMode == 1)
        {
            content = string.Format(ConstString.OpenUnitTextFormat, cost, nCardSoul, soul);
        }
        else if (nPayMode == 2)
        {
            content = string.Format(ConstString.OpenUnitTextFormat, cost, nCardSoul, orpay, nMoney, money);
        }
        else if (nPayMode == 3)
        {
            content = string.Format(ConstString.OpenUnitTextFormat, cost, nCardSoul, andpay, nMoney, money);
        }
        return content;
    }

    /// <summary>
    /// Uses the same pay-mode codes as GetOpenUnitText. Modes 0 and 1 share UpgradeUnitTextFormat1
    /// with seven arguments. Modes 2 and 3 use Format2 and Format3 with nine, where card soul comes
    /// before money. Any other mode returns string.Empty.
    /// </summary>
    public static string GetUpgradeUnitText(int nPayMode, int nMoney, int nCardSoul, string strName, int iLevel, int iRate)
    {
        string content = string.Empty;
        string mon = ConstString.Money;       
        string up = ConstString.NeedToUpGrade;
        string cost = ConstString.NeedToCost;
        string to = ConstString.ProductsUpTo;
        if (nPayMode == 0)
        {
            content = string.Format(ConstString.UpgradeUnitTextFormat1, up, nMoney, mon, strName, iLevel, to, iRate);
        }
        else if (nPayMode == 1)
        {
            content = string.Format(ConstString.UpgradeUnitTextFormat1, cost, nCardSoul, ConstString.CardSoul, strName, iLevel, to, iRate);
        }
        else if (nPayMode == 2)
        {
            content = string.Format(ConstString.UpgradeUnitTextFormat2, cost, nCardSoul, ConstString.CardSoul, nMoney, mon, strName, iLevel, to, iRate);
        }
        else if (nPayMode == 3)
        {
            content = string.Format(ConstString.UpgradeUnitTextFormat3, cost, nCardSoul, ConstString.CardSoul, nMoney, mon, strName, iLevel, to, iRate);
        }
        return content;
    }

    // 获取副将描述
    public static string GetFolloerDescText(bool bHasFollower, ETroopRoles eRole, string strFollowerName, string fValue, bool bOpen)
    {
        // Each role checks the slot in the same order. A slot that is not open returns its locked
        // text first, whatever bHasFollower says. An occupied slot formats the follower name in
        // the ff3c00 colour and the value in the ffdb00 colour. An empty slot returns the plain
        // role text. Any role not listed gives string.Empty.
        switch (eRole)
        {
            case ETroopRoles.TR_Forward:
                if (!bOpen)
                {
                    return ConstString.GetFolloerDescTextForwardOpen;
                }
                if (bHasFollower)
                {
                    // fValue is already a string, so "+" is joined onto it as text before the
                    // colour is added; for example "12" becomes "+12".
                    return string.Format(ConstString.GetFolloerDescTextForwardFormat, strFollowerName.AddColor("[ff3c00]"), ("+" + fValue).AddColor("[ffdb00]"));
                }
                else
                {
                    return ConstString.GetFolloerDescTextForward;
                }
                    
            case ETroopRoles.TR_Counsellor:
                if (!bOpen)
                {
                    return ConstString.GetFolloerDescTextCounsellorOpen;
                }
                if (bHasFollower)
                {
                    return string.Format(ConstString.GetFolloerDescTextCounsellorFormat, strFollowerName.AddColor("[ff3c00]"), ("+" + fValue).AddColor("[ffdb00]"));
                }
                else
                {
                    return ConstString.GetFolloerDescTextCounsellor;
                }
 
            case ETroopRoles.TR_Assistant:
                if (!bOpen)
                {
                    return ConstString.GetFolloerDescTextAssistantOpen;
                }
                if (bHasFollower)
                {
                    return string.Format(ConstString.GetFolloerDescTextAssistantFormat, strFollowerName.AddColor("[ff3c00]"), ("+" + fValue).AddColor("[ffdb00]"));
                }
                else
                {
                    return ConstString.GetFolloerDescTextAssistant;
                }

            case ETroopRoles.TR_Maid:
                if (!bOpen)
                {
                    return ConstString.GetFolloerDescTextMaidOpen;
                }
                if (bHasFollower)
                {
                    // The maid case is the only one that shows fValue without a leading "+".
                    return string.Format(ConstString.GetFolloerDescTextMaidFormat, strFollowerName.AddColor("[ff3c00]"), fValue.AddColor("[ffdb00]"));
                }
                else
                {
                    return ConstString.GetFolloerDescTextMaid;
                }
                    
            default:
                return string.Empty;
        }      
    }

    // 获取国家字符串
    public static string GetCountryName(int nNation)
    {
        string strCountryName = string.Empty;
        // The int is cast to EPlayerNation before matching, so any number that matches no case,
        // such as a negative one, leaves strCountryName as string.Empty.
        switch ((EPlayerNation)nNation)
        {
            case EPlayerNation.PN_Wei:
                strCountryName = ConstString.CountryNameWei;
                break;
            case EPlayerNation.PN_Shu:
                strCountryName = ConstString.CountryNameShu;
                break;
            case EPlayerNation.PN_Wu:
                strCountryName = ConstString.CountryNameWu;
                break;
            case EPlayerNation.PN_Qun:
                strCountryName = ConstString.CountryNameQun;
                break;
            #region 国战
            // Matched as a raw cast value of 99 and not as a named enum member.
            case (EPlayerNation)99://南蛮
                strCountryName = ConstString.UI_CupCountry_Notice107;
                break;
            #endregion
            default:
                break;
        }

        return strCountryName;
    }
    
    // 获取连击字符
	public static string GetSpAtkName( int nSpAtkType )
	{
        // Combo types 1 to 5 map one-to-one onto ATKName1 to ATKName5, and any other value gives
        // string.Empty.
        if( nSpAtkType == 1 )
        {
            return ConstString.ATKName1;
        }
        else if( nSpAtkType == 2 )
        {
            return ConstString.ATKName2;
        }
        else if( nSpAtkType == 3 )
        {
            return ConstString.ATKName3;
        }
        else if( nSpAtkType == 4 )
        {
            return ConstString.ATKName4;
        }
        else if( nSpAtkType == 5 )
        {
            return ConstString.ATKName5;
        }
		
		return string.Empty;
	}
	
    // 获取奇遇副标题
	public static string GetAssetAddTitle( int iIndex )
	{
		// The title comes from the reward source type table. When no row exists for the index, a
		// debug message is shown and the fixed AssetAddTitle1 text is returned, so the caller
		// never gets null from this branch.
		CSVRewardSourceType.Item kItem = SYSInfoSystem.Instance().GetSourceTypeItem(iIndex);
		if (kItem == null)
		{
			SYSInfoSystem.Instance().ShowDebugInfo("not find rewardsourcetype " + iIndex);
			return ConstString.AssetAddTitle1;
		}
		
		return kItem.strName;
	}

    /** 时间描述
     */
	public static string GetTimeDes(int iTimeSpanFromNon)
    {
        // The thresholds treat the input as seconds, and each unit count is cut down by integer
        // division. For example, 59 gives the less-than-a-minute text, 125 gives "2" plus the
        // minute text, 7200 gives "2" plus the hour text, 259200 gives "3" plus the day text, and
        // 864000 or more gives TimeDesDays. A negative input also takes the first branch.
        if (iTimeSpanFromNon < 60)
        {
            return ConstString.UI_Mail_LessThanOneMin;
        }
        else if (iTimeSpanFromNon < 60 * 60)
        {
            int iMinTime = iTimeSpanFromNon / 60;
            return iMinTime.ToString() + ConstString.TimeDesMinite;
        }
        else if (iTimeSpanFromNon < 60 * 60 * 24)
        {
            int iHourTime = iTimeSpanFromNon / 60 / 60;
            return iHourTime.ToString() + ConstString.TimeDesHour;
        }
        else if (iTimeSpanFromNon < 60 * 60 * 24 * 10)
        {
            int iDayTime = iTimeSpanFromNon / 60 / 60 / 24;
            return iDayTime.ToString() + ConstString.TimeDesDay;
        }
        return ConstString.TimeDesDays;
    }

    /**
     * 获取分解文本
     */
    public static string GetDecomposeDesc(int nCount)
    {
        // The object array binds to the params argument, so nCount fills placeholder {0}.
        return string.Format(ConstString.DecomposeDescFormat, new object[] { nCount });
    }

    /**
     * 获取武器分解文本
     */
    public static string GetWeaponDecomposeDesc(int nCount)
    {
        return string.Format(ConstString.UI_WeaponDecompose, nCount);
    }

    /**
     * 获取排行榜文本
     */
    public static string GetRankDesc(int nRankType)
    {
        // The rank type is the key into CSVTopList. A missing row gives string.Empty, and callers
        // such as GetChatRankDesc treat that as no text to show.
        CSVTopList.Item kItem = CSVTopList.Instance().GetItem(nRankType);
        if(kItem == null)
        {
            return string.Empty;
        }
        return kItem.strName;
    }    

    public static string GetChatRankDesc(int nRankType, int nRankNum)
    {
        // An empty or null rank name stops formatting, so a chat line never shows a rank number
        // without a rank name.
        string strRankDesc = GetRankDesc(nRankType);

        if (!string.IsNullOrEmpty(strRankDesc))
        {
            return string.Format(ConstString.UI_RankCurNum, GetRankDesc(nRankType), nRankNum); 
        }
        else
        {
            return string.Empty;
        }
    }

    /**
     * 获取默契文本
     */
    public static string GetCoopDesc(string strCommanderName, double fBonus, bool bHasCoop)
    {
        // The colour tag goes in as the third argument: grey CFCFCF without coop and gold FFCC33
        // with it. The bonus is a fraction, cast to a whole percent that is cut down and not
        // rounded; for example 0.157 shows as 15.
        string strColor = !bHasCoop ? "[CFCFCF]" : "[FFCC33]";
        return string.Format(ConstString.UI_CardDetail_Notice01,strCommanderName.AddColor("[ff3c00]"), (int)(fBonus * 100), strColor);
    }

    /**
     * 获取军科文本
     */
    public static string GetTechBroadcastString(string strPlayer, string strMiliName, string strLevel)
    {
        return string.Format(ConstString.TechBroadcastFormat, new object[] { strPlayer, strMiliName, strLevel } );
    }  

    /**
     * 金将卡广播
     */
    public static string GetGoldCardBroadcastString(string strPlayer, string strCardName)
    {
        return string.Format(ConstString.GoldBroadcastFormat, new object[] { strPlayer, strCardName });
    }

    /**
     * 进阶卡广播
     */
    public static string GetAdvanceCardBroadcastString(string strPlayer, string strQualityName, string strAdvLevelName, string strCardName)
    {
        // The order of the arguments differs from the order of the parameters. The card name fills
        // {2} and the advance level name fills {3}.
        return string.Format(ConstString.AdvanceCardBroadcastFormat, new object[] { strPlayer, strQualityName, strCardName, strAdvLevelName });
    }

    /**
     * 广播格式
     */
    public static string BroadcastFormatter(EBroadcastType eType)
    {
        // Any broadcast type without a case, including new enum members, gets the
        // BroadcastFormatterError text and not an empty string.
        switch (eType)
        {
            case EBroadcastType.EB_ZhanLi:
                return ConstString.BroadcastFormatterZhanLi;
            case EBroadcastType.EB_Level:
                return ConstString.BroadcastFormatterLevel;
            case EBroadcastType.EB_Challenge:
                return ConstString.BroadcastFormatterChallenge;
            case EBroadcastType.EB_ResProduct_Open:
                return ConstString.BroadcastFormatterResProduct_Open;
            case EBroadcastType.EB_ResProduct_LevelUp:
                return ConstString.BroadcastFormatterResProduct_LevelUp;
            case EBroadcastType.EB_ResProduct_Plunder_Win:
                return ConstString.BroadcastFormatterResProduct_Plunder_Win;
            default:
                {
                    return ConstString.BroadcastFormatterError;
                }  
        }
    }

    /**
     * 战斗失败指引武将卡魂描述
     */
    public static string BattleDefeatCardSoulDesc(string strCardSoul, string strTopLevel)
    {
        // ConstString.Master is always the first argument {0}; the card soul and top level follow
        // as {1} and {2}.
        return string.Format(ConstString.BattleDefeatCardSoulDescFormat, new object[] { ConstString.Master, strCardSoul, strTopLevel });
    }

    /**
     * 战斗失败指引科技点描述
     */
    public static string BattleDefeatTechPowerDesc(string strTechPower)
    {
        return string.Format(ConstString.BattleDefeatTechPowerDescFormat, new object[] { ConstString.Master, strTechPower });
    }

    /**
     * 战斗失败指引免费抽卡描述
     */
    public static string BattleDefeatCardDesc(string strGoldCount, string strSilveryCout, string strBlackCount)
    {
        // ConstString.Piece is put in as {2}, between the gold count and the silver count, so the
        // silver and black counts fill {3} and {4}.
        return string.Format(ConstString.BattleDefeatCardDescFormat, new object[] { ConstString.Master, strGoldCount, ConstString.Piece, strSilveryCout, strBlackCount });
    }

    /**
     * 战斗失败指引免费招募护驾描述
     */
    public static string BattleDefeatRetinueDesc(string strRetinueCount)
    {
        return string.Format(ConstString.BattleDefeatRetinueDescFormat, new object[] { ConstString.Master, strRetinueCount });
    }

     /**
     * 战斗失败指引军中大将描述
     */
    public static string BattleDefeatWarriorDesc()
    {
        // Formats with no arguments, so only the brace escapes in the format text are processed.
        return string.Format(ConstString.BattleDefeatWarriorDescFormat, new object[0]);
    }

    /**
     * 活动描述
     */
    public static string ActivitySFSZhanliAdd(int nLevel, float fAdd)
    {
        // The zhanli level title comes from SYSInfoSystem. The bonus value is formatted with
        // Format1 and coloured fff800, and then becomes {0} of Format3, with the title as {1}.
        string strTemp1 = SYSInfoSystem.Instance().GetZhanliLevelTitle(nLevel);
        string strTemp2 = string.Format(ConstString.ActivitySFSZhanliAddFormat1,fAdd);
        strTemp2 = strTemp2.AddColor ("[fff800]");
        string strTemp3 = string.Format(ConstString.ActivitySFSZhanliAddFormat3,strTemp2,strTemp1 );
        return strTemp3;
    }

    public static string ActivityGoldCardPercentDesc(int nPercent)
    {
        return string.Format(ConstString.ActivityGoldCardPercentDescFormat, nPercent);
    }

    /**
     * 活动描述：武将吞噬
     */
    public static string ActivitySFSTianjiangAdd(int nLuck)
    {
        // No string.Format here. The luck value is turned into text, coloured ff0000 and joined
        // after the Format2 text.
        string strTemp1 = nLuck.ToString().AddColor("[ff0000]");
        string strTempDes = ConstString.ActivitySFSTianjiangAddFormat2 + strTemp1;
        return strTempDes;
    }

    public static string BattleDefeatStrategyDesc()
    {
        return ConstString.BattleDefeatStrategyDescString;
    }
    
    /// <summary>
    /// Always returns a non-empty array, so callers can read index 0 without a length check. Only
    /// the strategy guide gives two labels, and unknown types give one empty string.
    /// </summary>
    public static string[] GetBtnLblDesc(EBattleGuideType eGuideType)
    {
        switch (eGuideType)
        {
            case EBattleGuideType.BGT_CardSoul:
                return new string[] { ConstString.GetBtnLblDescCardSoul};            
            case EBattleGuideType.BGT_TechPower:
                return new string[] { ConstString.GetBtnLblDescTechPower};
            case EBattleGuideType.BGT_FreeCard:
                return new string[] { ConstString.GetBtnLblDescFreeCard};
            case EBattleGuideType.BGT_Retinue:
                return new string[] { ConstString.GetBtnLblDescRetinue};
            case EBattleGuideType.BGT_Warrior:
                return new string[] { ConstString.GetBtnLblDescWarrior};
            case EBattleGuideType.BGT_Strategy:
                return new string[] { ConstString.GetBtnLblDescStrategy1, ConstString.GetBtnLblDescStrategy2 };
            default:
                return new string[] { string.Empty };            
        }
    }

    /**
     * 获得物品描述
     */
    public static string GetItemDesc(EResItemType eType)
    {
        // Each resource item source maps to one fixed description, and unknown sources give
        // string.Empty.
        switch (eType)
        {
            case EResItemType.RIT_ResProduce:
                return ConstString.GetItemDescResProduce;
            case EResItemType.RIT_Decompose:
                return ConstString.GetItemDescDecompose;
            case EResItemType.RIT_LevelByCardSoul:
                return ConstString.GetItemDescLevelByCardSoul;
            case EResItemType.RIT_Lottery:
                return ConstString.GetItemDescLottery;
            case EResItemType.RIT_Challenge:
                return ConstString.GetItemDescChallenge;
            case EResItemType.RIT_LevelByWarrior:
                return ConstString.GetItemDescLevelByWarrior;
            case EResItemType.RIT_Hero:
                return ConstString.GetItemDescHero;
            case EResItemType.RIT_Mall:
                return ConstString.GetItemDescMall;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Builds the name, then adds only the stats that are not zero, each written as the stat label,
    /// "+" and the value. For example, Wuli 5, Zhili 0 and Bingli 3 give the name, ": ", the Wuli
    /// label "+5 ", then the Bingli label "+3". Wuli and Zhili entries end with a space, and the
    /// Bingli entry does not.
    /// </summary>
    public static string GetStoneDesc(string sStoneType, int nLevel, int nStar , int nWuli , int nZhili , int nBingli)
    {
        string name = string.Empty;
        name = sStoneType + string.Format(ConstString.StoneLevel, nLevel, nStar) + ": ";
      
        string desc = string.Empty;
        if(nWuli!=0)
        {
            desc += (ConstString.Wuli + "+" + nWuli + " ");
        }
        if(nZhili!=0)
        {
            desc += (ConstString.Zhili + "+" + nZhili + " ");
        }
        if(nBingli!=0)
        {
            desc += (ConstString.Bingli + "+" + nBingli);
        }
          
       
        return name + desc;
    }

    /// <summary>
    /// The stone type only chooses the format string. All four stone types receive the same four
    /// arguments in the same order: level, star, stone count and card soul.
    /// </summary>
    public static string GetStoneUpgradeDesc(ECardStoneType eStoneType, int nLevel, int nStar, int nStone , int nCardSoul)
    {
        string strName = string.Empty;
        if(eStoneType == ECardStoneType.CST_Dragon)
        {
            strName = ConstString.GetDragonStoneUpgradeDescFormat;
        }        
        else if(eStoneType == ECardStoneType.CST_Tiger)
        {
            strName = ConstString.GetTigerStoneUpgradeDescFormat;
        }        
        else if(eStoneType == ECardStoneType.CST_Rosefinch)
        {
            strName = ConstString.GetRosefinchStoneUpgradeDescFormat;
        }        
        else if(eStoneType == ECardStoneType.CST_Redtortoise)
        {
            strName = ConstString.GetRedtortoiseStoneUpgradeDescFormat;
        }        

        // For a stone type with no match, strName stays string.Empty, and formatting an empty
        // format gives an empty result.
        return string.Format(strName, new object[] { nLevel, nStar, nStone, nCardSoul});
    }

    /// <summary>
    /// States 0 to 3 give the good, normal, bad and maintenance texts, coloured green, cyan, red
    /// and red. Any other state returns string.Empty.
    /// </summary>
    public static string GetNetState( int nState )
    {
        string temp = string.Empty;
        switch(nState)
        {
            case 0:
                temp = ConstString.NetGood.AddColor ("[00ff00]");
                break;
            case 1:
                temp = ConstString.NetNormal.AddColor ("[00ffff]");
                break;
            case 2:
                temp = ConstString.NetBad.AddColor ("[ff0000]");
                break;
            case 3:
                temp = ConstString.NetMantainance.AddColor ("[ff0000]");
                break;
        }
        return temp;
    }

    /// <summary>
    /// Each listed officer rank reads its title from the CSVCupCountryOffice row whose key is the
    /// same enum value cast to int. Any enum value not listed returns string.Empty without a table
    /// lookup.
    /// </summary>
    public static string GetCupCountryOfficerName(ECCOfficer eOfficer)
    {
        string sName = string.Empty;
        switch(eOfficer)
        {
            case ECCOfficer.E_CC_OFFICER_NONE:
                sName = CSVCupCountryOffice.Instance().GetItem((int)ECCOfficer.E_CC_OFFICER_NONE).strOfficeTitle;
                break;
            case ECCOfficer.E_CC_OFFICER_KING:
                sName = CSVCupCountryOffice.Instance().GetItem((int)ECCOfficer.E_CC_OFFICER_KING).strOfficeTitle;     
                break;
            case ECCOfficer.E_CC_OFFICER_MINISTER:
                sName = CSVCupCountryOffice.Instance().GetItem((int)ECCOfficer.E_CC_OFFICER_MINISTER).strOfficeTitle;
                break;
            case ECCOfficer.E_CC_OFFICER_COMMANDER:
                sName = CSVCupCountryOffice.Instance().GetItem((int)ECCOfficer.E_CC_OFFICER_COMMANDER).strOfficeTitle;
                break;
        }
        return sName;
    }
}
