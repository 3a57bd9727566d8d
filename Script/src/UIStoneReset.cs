/*
 * Shows what resetting a card's stones returns and what it costs, then sends the reset once the
 * player confirms. RefreshUI fills up to four stone icons and one card-soul icon from the card's
 * stone levels, computes the smriti-reel and diamond cost, and sets the confirm button background
 * from whether either resource is short. OnConfirm checks the same two costs again and opens a
 * confirmation dialog, whose confirm handler sends the reset request. Update watches the
 * smriti-card dirty flag and closes the panel as soon as that flag changes.
 */
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

public class UIStoneReset : UIScriptBase
{
    public UIGrid m_kGrid;
    public UILabel m_kLabCost1;
    public UILabel m_kLabCost2;
    public GameObject m_kBtnClose;
    public GameObject m_kBtnConfirm;
    public UITexture m_kTexConfirmBg;

    private Card m_kCard;
    private int m_nNeedSmriti = 0; //需要消耗的回忆卡片数
    private int m_nNeedDiamond = 0;     //需要消耗的晶石数
    private List<UIResIcon> m_kListGetRes = new List<UIResIcon>();
    /// <summary>
    /// Snapshot of the smriti-card dirty flag taken when the component is constructed; Update
    /// compares each frame against it.
    /// </summary>
    private int m_nDirtyResult = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SmritiCard);

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(m_kBtnConfirm).onClick = OnConfirm;
        UIEventListener.Get(m_kBtnClose).onClick = OnClose;
        SetData();
    }

    void Update()
    {
        int nFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SmritiCard);
        if (nFlag != m_nDirtyResult)
        {
            m_nDirtyResult = nFlag;
            // Any change of the flag closes the panel, whatever caused the change.
            OnClose(null);
            return;
        }
    }

    public void SetData()
    {
        RefreshUI();
    }
    //刷新界面
    private void RefreshUI()
    {
        // Without a card guid in m_nParam1 nothing is filled in and the cost fields stay 0.
        if (m_nParam1 == SYSCardSystem.INVALID_GUID)
        {
            return;
        }
        m_kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nParam1);//m_nParam1为卡牌guid
        // The five icons are created only on the first refresh and reused afterwards: slots 0 to 3
        // hold the four stones and slot 4 the card soul.
        if (m_kListGetRes.Count == 0)
        {
            for (int i = 0; i < 5; ++i)
            {
                UIResIcon kItem = SYSInfoSystem.Instance().GetResIcon();
                kItem.transform.parent = m_kGrid.gameObject.transform;
                kItem.transform.localPosition = new Vector3(0.0f, 0.0f, -3f);
                kItem.transform.localScale = new Vector3(0.65f, 0.65f, 1.0f);
                m_kListGetRes.Add(kItem);
            }
        }
        for (int i = 0; i < m_kListGetRes.Count; i++)
        {
            if (i < 4)//4条灵晶
            {
                int nCount;
                // The refund count comes from the stone's slot, level and star; a count of 0 or
                // less hides that slot.
                SYSCardSystem.GetStoneCountByStoneLevel(i, m_kCard.GetStoneLevel(i), m_kCard.GetStoneStar(i), out nCount);
                if (nCount <= 0)
                {
                    m_kListGetRes[i].gameObject.SetActive(false);
                    continue;
                }
                m_kListGetRes[i].SetResData(SYSInfoSystem.Instance().SetNewResData(GetStoneRewardTypeByIndex(i), 0, 0, nCount));
            }
            else//英雄之魂
            {
                m_kListGetRes[i].SetResData(SYSInfoSystem.Instance().SetNewResData(ERewardType.RT_CardSoul, 0, 0, Singleton<SYSCardSystem>.Instance().GetStoneCostCardSoul(m_nParam1)));
            }
        }
        m_kGrid.repositionNow = true;
        int m_nDiamondValue = 0;
        // The stone-return diamond value is computed first and then split into the two cost fields
        // that OnConfirm checks later.
        SYSCardSystem.GetSmritiNeedDiamond(m_kCard, 0, out m_nDiamondValue, ECardSmritiType.CST_STONE_RETURN);
        Singleton<SYSCardSystem>.Instance().GetSmritiReelDiamond(m_nDiamondValue, out m_nNeedSmriti, out m_nNeedDiamond);

        m_kLabCost1.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nNeedSmriti, ERewardType.RT_SmritiReel, 0);
        m_kLabCost2.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nNeedDiamond, ERewardType.RT_Money, 0);
        // 消耗检查和界面提示
        string strSmritiReel = SYSInfoSystem.Instance().CheckResource(m_nNeedSmriti, ERewardType.RT_SmritiReel);
        string strDiamond = SYSInfoSystem.Instance().CheckResource(m_nNeedDiamond, ERewardType.RT_Money);
        // A non-empty string from CheckResource is a shortfall message, so the button gets its
        // EBS_Finish texture when either resource is short and its normal texture otherwise.
        if (strSmritiReel != string.Empty || strDiamond != string.Empty)
        {
            string tex1 = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalGreen, EButtonState.EBS_Finish);
            RenderUtility.LoadUITexture(m_kTexConfirmBg, tex1, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        else
        {
            string tex1 = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalGreen, EButtonState.EBS_Nomral);
            RenderUtility.LoadUITexture(m_kTexConfirmBg, tex1, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
    }

    private void OnConfirm(GameObject kGo)
    {
        // 消耗检查和界面提示
        string strSmritiReel = SYSInfoSystem.Instance().CheckResource(m_nNeedSmriti, ERewardType.RT_SmritiReel);
        if (strSmritiReel != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strSmritiReel);
            return;
        }
        string strDiamond = SYSInfoSystem.Instance().CheckResource(m_nNeedDiamond, ERewardType.RT_Money);
        if (strDiamond != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strDiamond);
            return;
        }

        //重置前提示
        GameObject go = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_StoneResetNotice01);
        // Both handlers are attached to the dialog just opened; the reset itself is sent only from
        // OnSmritiConfirm.
        go.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnSmritiConfirm;
        go.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnSmritiCancel;
    }

    private void OnSmritiConfirm()
    {
        // Sends the reset for the card guid in m_nParam1; the panel closes later, when Update sees
        // the smriti-card flag change.
        Singleton<SYSCardSystem>.Instance().SmritiCard(m_nParam1, 0, 1, 2);
    }

    private void OnSmritiCancel()
    {
        // Cancel closes only the dialog and leaves this panel open.
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    private void OnClose(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_StoneReset);
        Destroy(gameObject);
    }

    /// <summary>
    /// Maps icon slots 0 to 3 to the four stone reward types; any other index gives RT_None.
    /// </summary>
    private ERewardType GetStoneRewardTypeByIndex(int nIndex)
    {
        switch (nIndex)
        {
            case 0:
                return ERewardType.RT_DragonStone;
            case 1:
                return ERewardType.RT_TigerStone;
            case 2:
                return ERewardType.RT_Rosefinch;
            case 3:
                return ERewardType.RT_Redtortoise;
            default:
                return ERewardType.RT_None;
        }
    }

}
