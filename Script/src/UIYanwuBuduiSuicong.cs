/*
 * Shows retinue slots for the troop layout and holds the data types behind them.
 * UIYanwuBuduiSuicong displays one slot: it looks up its YanwuSuicongInfo by GUID through
 * UIYanwuBudui and switches between a blank icon and the portrait with its bonus texts.
 * YanwuSuicongInfo computes a retinue's base bonus by role, adds any coop bonus with its
 * commander, and builds the display strings. YanwuTroopInfo groups a commander with exactly four
 * retinue entries, and the two list types copy their elements deeply through each element's Clone.
 */
using UnityEngine;

/// <summary>
/// 副将（随从/谋士）信息，用于布阵。
/// </summary>
public class UIYanwuBuduiSuicong : MonoBehaviour
{

    #region Inspector Properties

    public GameObject m_kSuicongIconGO;
    public GameObject m_kBlankIconGO;

	public UIPortraitByGuid m_kProtraitByGuid;
    public UILabel m_kDescLabel1;
    public UILabel m_kDescLabel2;

	public GameObject m_kLianxieSpriteGO;

	#endregion
	
    /// <summary>
    /// Key passed to UIYanwuBudui to find this slot's retinue. It starts at -1 until set.
    /// </summary>
    public int GUID = -1;

    void Awake()
    {
        // Starts blank so nothing stale shows before the first RefreshUI.
        RefreshIsBlank(true);
    }

    public void RefreshUI()
    {
		YanwuSuicongInfo info = UIYanwuBudui.Instance().GetSelectedZhujiangSuicongInfo(GUID);

        // Runs before the branch below, so it first shows both labels and the sprite. The non-coop
        // branch then hides the second label and the sprite again.
        RefreshIsBlank(!info.IsValid);

        if (info.IsValid)
        {
            m_kProtraitByGuid.SetCard(info.CsvId);

            m_kDescLabel1.text = info.ZengqiangDesc;
            if (info.IsLianxie)
            {
				m_kLianxieSpriteGO.gameObject.SetActive(true);
                m_kDescLabel2.text = info.LianxieDesc;
            }
            else
            {
				m_kLianxieSpriteGO.gameObject.SetActive(false);
                m_kDescLabel2.gameObject.SetActive(false);
            }
        }
    }

    private void RefreshIsBlank(bool isBlank)
    {
        m_kBlankIconGO.SetActive(isBlank);

        m_kProtraitByGuid.gameObject.SetActive(!isBlank);
        m_kDescLabel1.gameObject.SetActive(!isBlank);
        m_kDescLabel2.gameObject.SetActive(!isBlank);

		m_kLianxieSpriteGO.gameObject.SetActive (!isBlank);
    }
}


/// <summary>
/// 武将或副将的计算信息。
/// 这个类用于备选武将、备选副将、武将与副将的搭配。
/// </summary>
public class YanwuCardInfo
{
    /// <summary>
    /// Compared with the card table's nGender in IsFemale.
    /// </summary>
    public const int FEMALE = 2;
    /// <summary>
	/// 用武将的属性构造实例对象。
    /// </summary>
	/// <param name="csvId">武将的Csv id。</param>
    /// <param name="force">武勇值。</param>
    /// <param name="intel">智力值。</param>
    /// <param name="troops">统兵值。</param>
	/// <param name="level">武将的等级。</param>
	/// <param name="miliType">武将的兵种类型（步兵、骑兵、弓兵）。</param>
	public YanwuCardInfo(int csvId, int force, int intel, int troops,
		int level, int miliType)
	{
		this.CsvId			= csvId;
		this.ForceValue		= force;
		this.IntelligenceValue	= intel;
		this.TroopsValue	= troops;

		this.Level			= level;
		this.MiliType		= miliType;
	}

	public int CsvId { get; private set; }
	public int ForceValue { get; private set; }
	public int IntelligenceValue { get; private set; }
	public int TroopsValue { get; private set; }

	public int Level { get; private set; }
	public int MiliType { get; private set; }

    public int ZhanliValue
    {
        get
        {
            // A plain sum of the three stats; for example, 111 + 111 + 111 gives 333.
            return ForceValue +IntelligenceValue + TroopsValue;
        }
    }

	public float MoraleBonus
	{
		get
		{
			var card = Singleton<SYSCardSystem>.Instance().KungfuCard(this.CsvId);
            if (card != null)
            {
                // Returns zero when the card system has no card for this id.
                return (float)card.BattleMoraleBonus();
            }
            else
            {
                return 0;
            }
		}
	}

    public bool IsFemale
    {
        get
        {
           var item=CSVCard.Instance().GetItem(CsvId);
	       return item.nGender == FEMALE;
        }
    }

	public YanwuCardInfo Clone()
	{
		// Every member is a value type, so this shallow copy is independent.
		return this.MemberwiseClone() as YanwuCardInfo;
	}
}

/// <summary>
/// 姻缘可选武将的列表。
/// </summary>
public class YanwuPickedCardList : System.Collections.Generic.List<YanwuCardInfo>
{
	public YanwuPickedCardList()
		: base()
	{
	}

	public YanwuPickedCardList Clone()
	{
        YanwuPickedCardList clone = new YanwuPickedCardList();
        // Clones each element, so editing the copy never changes this list's cards.
        this.ForEach(o => { clone.Add(o.Clone()); });
        return clone;
	}
}

/// <summary>
/// 一支部队的布阵信息。
/// </summary>
public class YanwuTroopInfo
{
	public YanwuTroopInfo(int zhujiang, System.Collections.Generic.List<YanwuSuicongInfo> suicongList,
        int weapon, int trainingInfo)
	{
		ZhuJiangCsvId = zhujiang;
		// The list is kept by reference, not copied. Its count is checked only here and must be
		// exactly 4.
		SuicongList = suicongList;
		if (SuicongList.Count != 4)
		{
			throw new System.ArgumentException("Suicong list count != 4");
		}
        WeaponCsvId = weapon;
        TrainingInfo = trainingInfo;
	}

	public int ZhuJiangCsvId { get; private set;}
	public System.Collections.Generic.List<YanwuSuicongInfo> SuicongList {get; private set;}

    public int WeaponCsvId { get; set; }
	public int TrainingInfo { get; set; }

	public YanwuTroopInfo Clone()
	{
		var cloneSuicongList = new System.Collections.Generic.List<YanwuSuicongInfo>();
		this.SuicongList.ForEach((suicongInfo) =>
			{
				cloneSuicongList.Add(suicongInfo.Clone());
			});
		// Goes through the constructor, so the copy is held to the same four-entry rule.
		var clone = new YanwuTroopInfo(this.ZhuJiangCsvId, cloneSuicongList,
            this.WeaponCsvId, this.TrainingInfo);
		return clone;
	}
}

/// <summary>
/// 副将信息。
/// </summary>
public class YanwuSuicongInfo
{
	public YanwuSuicongInfo(int id, int commanderId, ETroopRoles role)
	{
		this.CsvId = id;
		this.CommanderCsvId = commanderId;
		this.Role = role;

		if (id == SanguoDef.INVALID_CARD_GUID || commanderId == SanguoDef.INVALID_CARD_GUID)
		{
            // Empty-slot path: both texts stay empty, BonusValue stays 0, and IsLianxie follows
            // only the parity of CsvId.
            this.LianxieDesc = this.ZengqiangDesc = string.Empty;
			this.IsLianxie = this.CsvId % 2 == 0;
			return;
		}
		// generate zengqiangtext
		var triggerred = IsValid;
		var isBuzhen = true;
		var retinueName = Singleton<SYSCardSystem>.Instance().KungfuCard(this.CsvId).Name();
		// Base bonus chosen by role; see GetBonusByRole.
		this.BonusValue = GetBonusByRole(this.CsvId, this.Role);
		this.ZengqiangDesc = UTF8String.GetFolloerDescText(triggerred, this.Role, retinueName,
			this.BonusValue.ToString(), isBuzhen);
		// Line breaks are removed so the description fits on a single label line.
		this.ZengqiangDesc = this.ZengqiangDesc.Replace("\r\n", string.Empty);

		// generate lianxiedesc
		var lianxieName = Singleton<SYSCardSystem>.Instance().CoopNameByCsvID(this.CommanderCsvId, this.CsvId);
		var lianxieBonus = GetLianxieBonusByRole(this.CommanderCsvId, this.CsvId, this.Role);
		// ZengqiangDesc was formatted before this addition, so it shows only the base bonus. For
		// example, a base of 10 and a coop bonus of 2.5 show 10 there, while BonusValue becomes
		// 12.5.
		this.BonusValue += lianxieBonus;
		// Keeps up to two decimals; for example, 2.5 gives "2.5" and 1.234 gives "1.23".
		var lianxieBonusStr = string.Format("{0:0.##}", lianxieBonus);
		this.LianxieDesc = UT_UIHelper.AddColor(lianxieName, "[ff3c00]") + "  " + ConstString.Additional
			+ ConstString.Colon + UT_UIHelper.AddColor(lianxieBonusStr, "[ffdb00]");
		// A coop counts only when its bonus is positive.
		this.IsLianxie = lianxieBonus > 0;
	}

	public int CsvId { get; private set;}
	public int CommanderCsvId { get; private set; }
	public ETroopRoles Role { get; private set;}
	public string ZengqiangDesc { get; private set; }
	public string LianxieDesc { get; private set; }
	public bool IsLianxie { get; private set; }
	public float BonusValue { get; private set; }

	public string BonusDescInCardList
	{
		get
		{
			var zengqiangLeixing = string.Empty;
			// Picks the label of the stat the role raises. The number shown is BonusValue, the
			// combined base and coop bonus.
			if (this.Role == ETroopRoles.TR_Forward)
			{
				zengqiangLeixing = ConstString.Force + " + ";
			}
			else if (this.Role == ETroopRoles.TR_Counsellor)
			{
				zengqiangLeixing = ConstString.Intelligence + " + ";
			}
			else if (this.Role == ETroopRoles.TR_Assistant)
			{
				zengqiangLeixing = ConstString.Strength +" + ";
			}
			else if (this.Role == ETroopRoles.TR_Maid)
			{
				zengqiangLeixing = ConstString.InitialMorale + " + ";
			}
			else
			{
				zengqiangLeixing = "Should not go here!";
			}

			// The value is formatted with up to two decimals inside color markup.
			return zengqiangLeixing + " [ffd700]"
				+ StringHelper.SafeStringFormat("{0:0.##}", new object[] { this.BonusValue }) + "[-]";
		}
	}

	public bool IsValid
	{
		get
		{
			return this.CsvId != SanguoDef.INVALID_CARD_GUID;
		}
	}

	public YanwuSuicongInfo Clone()
	{
		return this.MemberwiseClone() as YanwuSuicongInfo;
	}

	private static float GetBonusByRole(int retinueCsvId, ETroopRoles role)
	{
		// Forward raises Wuli, Counsellor raises Zhili and Assistant raises Bingli. Maid uses the
		// card's battle morale bonus. Any other role, or a Maid whose card is missing, gives 0.
		if (role == ETroopRoles.TR_Forward)
		{
			return Singleton<SYSCardSystem>.Instance().GetRetinueBonusByCsvID(retinueCsvId, ECardAbility.CA_Wuli);
		}
		if (role == ETroopRoles.TR_Counsellor)
		{
			return Singleton<SYSCardSystem>.Instance().GetRetinueBonusByCsvID(retinueCsvId, ECardAbility.CA_Zhili);
		}
		if (role == ETroopRoles.TR_Assistant)
		{
			return Singleton<SYSCardSystem>.Instance().GetRetinueBonusByCsvID(retinueCsvId, ECardAbility.CA_Bingli);
		}
		if (role == ETroopRoles.TR_Maid)
		{
            var card = Singleton<SYSCardSystem>.Instance().KungfuCard(retinueCsvId);
            if (card != null)
            {
                return (float)card.BattleMoraleBonus();
            }
 		}
		return 0;
	}

	private static float GetLianxieBonusByRole(int commanderCsvId, int retinueCsvId, ETroopRoles role)
	{
		// Uses the same role mapping as GetBonusByRole, but for the coop bonus of the commander
		// and retinue pair.
		if (role == ETroopRoles.TR_Forward)
		{
			return Singleton<SYSCardSystem>.Instance().GetCoopBonusByCsvID(commanderCsvId, retinueCsvId, ECardAbility.CA_Wuli);
		}
		if (role == ETroopRoles.TR_Counsellor)
		{
			return Singleton<SYSCardSystem>.Instance().GetCoopBonusByCsvID(commanderCsvId, retinueCsvId, ECardAbility.CA_Zhili);
		}
		if (role == ETroopRoles.TR_Assistant)
		{
			return Singleton<SYSCardSystem>.Instance().GetCoopBonusByCsvID(commanderCsvId, retinueCsvId, ECardAbility.CA_Bingli);
		}
		if (role == ETroopRoles.TR_Maid)
		{
			return (float)Singleton<SYSCardSystem>.Instance().GetCoopBattleMoraleByCsvID(commanderCsvId, retinueCsvId);
		}
		return 0;
	}

	public static YanwuSuicongInfo GenerateDefaultSuicong()
	{
		// Both ids are invalid, so the constructor takes its empty-slot path.
		return new YanwuSuicongInfo(SanguoDef.INVALID_CARD_GUID, SanguoDef.INVALID_CARD_GUID, ETroopRoles.TR_None);
	}

	public static System.Collections.Generic.List<YanwuSuicongInfo> GenerateFourDefaultSuicong()
	{
		var list = new System.Collections.Generic.List<YanwuSuicongInfo>();
		// Four entries, the count YanwuTroopInfo requires.
		for (var i = 0; i < 4; i++)
		{
			list.Add(new YanwuSuicongInfo(SanguoDef.INVALID_CARD_GUID, SanguoDef.INVALID_CARD_GUID, ETroopRoles.TR_None));
		}
		return list;
	}
}

/// <summary>
/// 武装布阵信息。
/// </summary>
public class YanwuBuduiInfo : System.Collections.Generic.List<YanwuTroopInfo>
{
	public YanwuBuduiInfo()
		: base()
	{
	}

	public YanwuBuduiInfo Clone()
	{
        YanwuBuduiInfo clone = new YanwuBuduiInfo();
        // Deep copy through YanwuTroopInfo.Clone, so the retinue lists are copied too.
        this.ForEach(o => {  clone.Add(o.Clone()); });
        return clone;
	}
}
