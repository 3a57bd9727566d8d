/*
 * Drag-list entry for a challenge resource. RefreshData stores the reward type and csv id from the
 * list's Data. A click asks for confirmation and then opens the boss challenge screen. On confirm,
 * the csv id is treated as a material id and matched against the card table to choose which card's
 * level panel to show.
 */
using UnityEngine;
using sanguoprotocol;

public class UIPlayerResCardItem : UIDragBaseItem
{
    public class ResourceItemData
    {
        public ERewardType rewardType;
        public int iCsvID;
    }

    private const int CHALLENGE_ITEM_COUNT = 5;
    public GameObject m_kIconPos;

    public UILabel m_kLabCardName;
    public UILabel[] m_kLabChallenge = new UILabel[CHALLENGE_ITEM_COUNT];

    private UIPortraitById kChallengeCard = null;

    private ERewardType m_eRewardType;
    private int m_iItemCsvID = 0;
    private int m_nCardID;

    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick += OnItemClicked;
    }

    protected override void RefreshData()
    {
        // Data is cast to ResourceItemData. The fields are only stored; no label or icon is drawn
        // here.
        ResourceItemData itemData = Data as ResourceItemData;
        m_eRewardType = itemData.rewardType;
        m_iItemCsvID = itemData.iCsvID;
    }

    /// <summary>
    /// Linear scan of CSVCard that returns the first card whose nMaterialID matches. If nothing
    /// matches, nCardId is 0 and the result is false.
    /// </summary>
    bool TryGetCardIdByMaterialId(int nMaterialId, out int nCardId)
    {
        nCardId = 0;
        foreach (var pair in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item kItem = pair.Value;
            if (nMaterialId == kItem.nMaterialID)
            {
                nCardId = kItem.id;
                return true;
            }
        }
        return false;
    }

    void OnItemClicked(GameObject kgo)
    {
        Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_PlayerResource_AskChallenge, OnConfirm);
    }

    void OnConfirm()
    {
        var go = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BOSS_CHALLENGE);
        var challenge = go.GetComponent<UIChallenge>();
        // The card id is looked up from the material id of this entry.
        TryGetCardIdByMaterialId(m_iItemCsvID, out m_nCardID);
        // When no card matched, m_nCardID is 0 at this point.
        challenge.ShowLevelPanel(m_nCardID);
        challenge.SetUICloseStyle(true);
    }

}
