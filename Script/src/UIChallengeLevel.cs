/*
 * Shows the compound view for one challenge card. ShowCard displays the card and reads its
 * material card, taking the item type and the five item names from that material and the five
 * needed counts from CSVChallengeCost keyed by the material id. RefreshLevelUI reads owned counts
 * from SYSChallengeSystem, labels each slot owned/needed and fills the five level items. Update
 * reruns that refresh whenever the DTI_ChallengeRepeat dirty flag changes. The compound button
 * checks every count and, after a confirm dialog, asks SYSCardSystem to compound the material
 * card.
 */
using UnityEngine;
using ProtoBuf;

public class UIChallengeLevel : MonoBehaviour {

    /// <summary>
    /// Five item slots. Every array here is indexed 0-4 in the same order as the names and costs
    /// set in ShowCard.
    /// </summary>
    const int MAXItemNum=5;
    public int m_nCardID;
    public GameObject m_kPanel;
    public UILabel m_labCardName;
    UIRemoteCard nRemotecard;

    public EUncommonType eCardType;

    public GameObject m_kCompoundBtn;
    public UILabel[] m_kItemsNum = new UILabel[MAXItemNum];
    string[] m_strItemsName = new string[MAXItemNum];
    int[] m_nItemsNum = new int[MAXItemNum];
    int[] m_nNeedItemsNum = new int[MAXItemNum];

    string strTargetCardName;

    int nMaterialCardId;

    public UIChallengeLevelItem[] m_kLevelItems = new UIChallengeLevelItem[MAXItemNum];

    /// <summary>
    /// Snapshot of the dirty flag taken when the component is created; Update compares against it.
    /// </summary>
    int m_nRepeatDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ChallengeRepeat);

	// Use this for initialization
	void Awake () 
    {
        // The big card view is created once and parented to m_kPanel. ShowCard and
        // DeleteRemoteCard only refill it and toggle it.
        nRemotecard = UICardFactory.GetUIRemoteCard();
        nRemotecard.gameObject.transform.parent = m_kPanel.transform;
        nRemotecard.transform.localPosition = new Vector3(-295.0f, -35.0f, -0.5f);
        nRemotecard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        UIEventListener.Get(m_kCompoundBtn).onClick += OnConfirm; 
	}

    void OnConfirm(GameObject kGO)
    {
        // Any slot short of its need blocks the request; owning 4 of 5 in a single slot is enough
        // to stop it.
        for(int i = 0; i < MAXItemNum; i++)
        {
            if (m_nItemsNum[i] < m_nNeedItemsNum[i])
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Challenge_ItemNotEnough);
                return;
            }
        }

        string strContent = string.Format(ConstString.UI_Challenge_Compound, strTargetCardName);
        GameObject kUIConfirm = Singleton<UIManager>.Instance().ShowConfirmAskUI(strContent);
        // The dialog buttons route to the compound request or to closing the dialog.
        kUIConfirm.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnSendCompoundRequest;
        kUIConfirm.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnSendCompoundRequest()
    {
        // Stays 0 until ShowCard reads a card row, so a confirm before that sends nothing.
        if(nMaterialCardId <= 0)
        {
            return;
        }
 
        Singleton<SYSCardSystem>.Instance().Compound(nMaterialCardId);
    }
	

	void Update () 
    {
        int nDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ChallengeRepeat);
        if (nDirtyFlag != m_nRepeatDirty)
        {
            m_nRepeatDirty = nDirtyFlag;
            RefreshLevelUI();
        }
	}

    private void RefreshLevelUI()
    {
        // Owned counts sit in one run of indices: JueXing slots read indices 0-4 and DuoTian slots
        // read 5-9. Any other type keeps offset 0.
        int nTypeOffset = 0;
        if (eCardType == EUncommonType.EUT_JueXing)
        {
            nTypeOffset = 0;
        }
        else if(eCardType == EUncommonType.EUT_DuoTian)
        {
            nTypeOffset = 5;
        }

        for (int i = 0; i < m_nItemsNum.Length; i++)
        {
            // Example: for DuoTian, slot 2 reads item 7. With 3 owned and 5 needed, the label
            // becomes name: [FF0000]3[-]/5, with colour markup on the short count.
            m_nItemsNum[i] = Singleton<SYSChallengeSystem>.Instance().GetChallengeItems(i+nTypeOffset);
            if (m_nItemsNum[i] < m_nNeedItemsNum[i])
            {
                m_kItemsNum[i].text = m_strItemsName[i] + ": [FF0000]" +
                                    m_nItemsNum[i] + "[-]/" + m_nNeedItemsNum[i].ToString();
            }
            else
            {
                m_kItemsNum[i].text = m_strItemsName[i] + ": "
                                    + m_nItemsNum[i] + "/" + m_nNeedItemsNum[i].ToString();
            }

            // Each level item gets the shifted index for its progress lookup and the unshifted
            // slot for its notice text.
            m_kLevelItems[i].SetLevelItem(i + nTypeOffset, m_strItemsName[i], i);
        }
    }
    public void DeleteRemoteCard()
    {
        nRemotecard.gameObject.SetActive(false);
    }

    public void ShowCard(int nCardId)
    {
        m_nCardID = nCardId;
        Card kCard = new Card(m_nCardID, 1, 0);

        if(kCard == null)
          return;
        // The card shown is the requested one; everything below comes from its material card.
        nRemotecard.SetReomoteCard(kCard, null, null, EBigCardDisplayType.DT_Big);


        nRemotecard.gameObject.SetActive(true);


        // A missing card row returns early and keeps the previous card's data. The material id is
        // updated before the material row is checked.
        CSVCard.Item kCardItem=CSVCard.Instance().GetItem(m_nCardID);
        if (kCardItem == null)
            return;

        nMaterialCardId = kCardItem.nMaterialID;

        CSVCard.Item kMaterialCardItem = CSVCard.Instance().GetItem(nMaterialCardId);
        if (kMaterialCardItem == null)
            return;

        // The type decides the item names here and the offset in RefreshLevelUI. Types other than
        // these two leave the old names in place.
        eCardType=(EUncommonType)kMaterialCardItem.nUncommon;

        strTargetCardName = kMaterialCardItem.strName;
        switch (eCardType)
        {
            case EUncommonType.EUT_JueXing:
                m_strItemsName[0] = ConstString.UI_Challenge_JueXing_Yong;
                m_strItemsName[1] = ConstString.UI_Challenge_JueXing_Zhi;
                m_strItemsName[2] = ConstString.UI_Challenge_JueXing_Li;
                m_strItemsName[3] = ConstString.UI_Challenge_JueXing_Ti;
                m_strItemsName[4] = ConstString.UI_Challenge_JueXing_Xin;
                break;
            case EUncommonType.EUT_DuoTian:
                m_strItemsName[0] = ConstString.UI_Challenge_DuoTian_Yong;
                m_strItemsName[1] = ConstString.UI_Challenge_DuoTian_Zhi;
                m_strItemsName[2] = ConstString.UI_Challenge_DuoTian_Li;
                m_strItemsName[3] = ConstString.UI_Challenge_DuoTian_Ti;
                m_strItemsName[4] = ConstString.UI_Challenge_DuoTian_Xin;
                break;
        }

        string strCardName = kMaterialCardItem.strName;
        m_labCardName.text = string.Format(ConstString.UI_Challenge_CompoundNeed, strCardName);

        CSVChallengeCost.Item kChallengeCost = CSVChallengeCost.Instance().GetItem(nMaterialCardId);
        if (kChallengeCost == null)
            return;
        if (m_nNeedItemsNum.Length < MAXItemNum)
            return;
        m_nNeedItemsNum[0] = kChallengeCost.nNeedItemNumYong;
        m_nNeedItemsNum[1] = kChallengeCost.nNeedItemNumZhi;
        m_nNeedItemsNum[2] = kChallengeCost.nNeedItemNumLi;
        m_nNeedItemsNum[3] = kChallengeCost.nNeedItemNumTi;
        m_nNeedItemsNum[4] = kChallengeCost.nNeedItemNumXin;

        // Refreshes at once instead of waiting for the dirty flag to change.
        RefreshLevelUI();
    }
   
}
