/*
 * Renders one entry of the single-select card list. RefreshData reads the GUID and select type
 * from Data and switches between the filled and empty displays. For a filled entry,
 * RefreshWujiangCard looks the card up in SYSYanwuBudui and fills the portrait, stats, name, level
 * and icons. The portrait widget is created on the first filled refresh and reused after that.
 * OnDragSelect only toggles the check image.
 */
using UnityEngine;
using ProtoBuf.Meta;
using ProtoBuf;


//单选界面中每个武将的itemgo上的View层控制脚本

public class UISimpleCardSelectItem : UIDragBaseItem
{
    public GameObject m_kCheckState = null;         //选中状态图片
    public UILabel m_kName = null;                  //姓名
    public UILabel m_kLevel = null;                 //等级
    public UITexture m_kMiliTypeIcon = null;        //兵种icon
    public UITexture m_kCountryIcon = null;         //国家icon
    public UILabel m_kWuli = null;
    public UILabel m_kZhili = null;
    public UILabel m_kBingli = null;
    public UILabel m_kZhanli = null;                //武将的战斗力（就是国战中的魅力值）
    public UIPrompt m_kSelectPrompt = null;
    public GameObject m_kWarriorDisplay = null;
    public GameObject m_kEmptyDisplay = null;

    /// <summary>
    /// Stays null until the first non-empty entry is drawn, which is why RefreshData null-checks it
    /// before hiding or showing it.
    /// </summary>
    private UIPortraitByGuid m_kUIPortraitByGuid = null;

    /// <summary>
    /// Starts at -1 before any refresh. It is compared with SanguoDef.INVALID_CARD_GUID to choose
    /// the empty display.
    /// </summary>
    private int m_nGuid = -1;
    private ESimpleCardSelectTargetType m_eSelectType;

    private int m_nCommonderId;
    private EBattleType m_eBattleType;
    private int m_nTroopGroupIndex;

    /// <summary>
    /// Data must be a SimpleCardSelectItemInfo. A null or other payload logs an error and returns
    /// before anything is touched, so the item keeps its previous guid and display.
    /// </summary>
    protected override void RefreshData()
    {
        SimpleCardSelectItemInfo info = Data as SimpleCardSelectItemInfo;
        if (info != null)
        {
            m_nGuid = info.GUID;
            m_eSelectType = info.SelectType;
        }
        else
        {
            Debug.LogError("Should not go here!");
            return;
        }

        bool isEmpty = m_nGuid == SanguoDef.INVALID_CARD_GUID;
        m_kWarriorDisplay.SetActive(!isEmpty);
        m_kEmptyDisplay.SetActive(isEmpty);                 //显示空文本
        if (m_kUIPortraitByGuid != null) 
        {
            m_kUIPortraitByGuid.gameObject.SetActive(!isEmpty);
        }

        // The prompt is reset before the empty-entry return so that empty entries are cleared too.
        m_kSelectPrompt.SetData(0);
        if (isEmpty)
        {
            return;
        }

        // Both select types run the same fill method. The only difference between them is the
        // Zhanli line inside it.
        switch( m_eSelectType )
        {
            case ESimpleCardSelectTargetType.Zhujiang:
            {
                RefreshWujiangCard();
            } break;
            case ESimpleCardSelectTargetType.Suicong:
            {
                RefreshWujiangCard();
            } break;
            default:
            {
                Debug.LogError("Should not go here!");
            } break;
        }

        // On a LAN connection the raw GUID is appended to the name that RefreshWujiangCard has
        // just written.
        if (SYSServerSystem.Instance().BeConnectLan)
        {
            m_kName.text = m_kName.text + m_nGuid;
        }
    }

    protected override void OnDragSelect(bool selected)
    {
        m_kCheckState.gameObject.SetActive(selected);     //将takeout选中状态图片显示出来
    }

    void RefreshWujiangCard()
    {
        // If the lookup returns null, nothing below runs and the labels keep whatever an earlier
        // refresh wrote.
        YanwuCardInfo cardInfo = Singleton<SYSYanwuBudui>.Instance().FindCardInfoByGuid(m_nGuid);
        if (cardInfo != null)
        {
            int csvId = cardInfo.CsvId;

            if (m_kUIPortraitByGuid == null)
            {
                m_kUIPortraitByGuid = UICardFactory.GetUIPortraitByGuid();
                UIManager.AddChild(gameObject, m_kUIPortraitByGuid.gameObject);
                m_kUIPortraitByGuid.gameObject.transform.localPosition = new Vector3(-157, 0, -5);
            }
            m_kUIPortraitByGuid.SetCard(csvId);
            m_kUIPortraitByGuid.gameObject.SetActive(true);

            m_kWuli.text = ConstString.ForceWithColon + "[ffd700]" + cardInfo.ForceValue + "[-]";
            m_kZhili.text = ConstString.IntelligenceWithColon + "[ffd700]" + cardInfo.IntelligenceValue + "[-]";
            m_kBingli.text = ConstString.StrengthWithColon + "[ffd700]" + cardInfo.TroopsValue + "[-]";

            if (m_eSelectType == ESimpleCardSelectTargetType.Zhujiang)
            {
                // Zhanli is twice the sum of the three stats. For example, Force 10, Intelligence
                // 20 and Troops 30 give 2 × 60 = 120.
                m_kZhanli.text = ConstString.UI_Weapon_Zhanli + "[ffd700]" + 2 * (cardInfo.ForceValue + cardInfo.IntelligenceValue + cardInfo.TroopsValue) + "[-]";
            }
            else if (m_eSelectType == ESimpleCardSelectTargetType.Suicong)
            {
                // Suicong entries show the bonus text from the open UIYanwuBudui, which builds a
                // YanwuSuicongInfo for its currently selected Zhujiang and last-clicked slot. This
                // needs UIYanwuBudui.Instance() to be set.
                YanwuSuicongInfo info = UIYanwuBudui.Instance().GetSuicongInfoByCsvId(m_nGuid);
                m_kZhanli.text = info.BonusDescInCardList;
            }
            else
            {
                Debug.LogError("Should not go here!");
            }

            CSVCard.Item cardItem = CSVCard.Instance().GetItem(csvId);
            m_kName.text = cardItem.strName;
            // Simplified Chinese, Traditional Chinese and Japanese get a 24 scale on the name
            // label; all other languages get 20.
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

            m_kLevel.text = "Lv. " + cardInfo.Level;

            // The path is built from MiliType. For example, MiliType 2 gives
            // "UI/BigCard/icon_miliType2_Tex".
            string miliTypeIconName = "UI/BigCard/icon_miliType" + cardInfo.MiliType + "_Tex";
            string countryIconName = Singleton<SYSCardSystem>.Instance().GetCountryIcon(csvId);

            RenderUtility.LoadUITexture(m_kMiliTypeIcon, miliTypeIconName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            RenderUtility.LoadUITexture(m_kCountryIcon, countryIconName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
    }
}
