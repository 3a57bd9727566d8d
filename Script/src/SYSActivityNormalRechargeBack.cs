/*
 * Maps configured IDs to bit positions for cash-back status. InitEx stores the '|'-separated IDs
 * of strParam1 in order, and CanRechargeBack maps a goods ID to its shop row's nOperaterID, finds
 * that ID's position, and reads that bit of the first byte of the player's flag array.
 */
using UnityEngine;
using sanguoprotocol;

public class SYSActivityNormalRechargeBack : SYSAcivityBase
{
    private const int MAX_FLAG_NUM = 8;
    private int m_nGoodIDCount = 0;
    /// <summary>
    /// Eight slots, one per bit of the single flag byte read in CanRechargeBack; position i here is
    /// bit i.
    /// </summary>
    private int[] m_indexFromdangweiID = new int[MAX_FLAG_NUM];
    public SYSActivityNormalRechargeBack()
    {

    }

    public override bool InitEx(CSVActivity.Item rItem)
    {
        if (rItem == null)
        {
            return false;
        }
        string[] dangweiIDs = rItem.strParam1.Split('|');
        int index = 0;
        foreach(string id in dangweiIDs)
        {
            int dangweiID = -1;
            // TryParse sets 0 on failure, so an unparsable entry is stored as 0, not -1.
            int.TryParse(id, out dangweiID);
            m_indexFromdangweiID[index] = dangweiID;
            index++;
        }
        m_nGoodIDCount = index;
        return true;
    }

    public override bool JoinIn()
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SHOP, 0, 0);
        return true;
    }

    // 获取返现状态
    public bool CanRechargeBack(int goodID)
    {
        SCRechargeBackAsset kRechargeBackAsset = PlayerData.Instance().GetDataObject<SCRechargeBackAsset>(DataTypeIndex.DTI_RechargeBackAsset);
        if (null == kRechargeBackAsset)
        {
            return false;
        }
        byte  flag = kRechargeBackAsset.bitFlag[0];
        int index = _indexFromgoodID(goodID);
        return BitOperator.GetBitFlag(flag,index);
    }

    private int _indexFromgoodID(int goodID)
    {
        CSVShopMoney.Item shopMoneyItem = CSVShopMoney.Instance().GetItem(goodID);
        if (shopMoneyItem == null)
        {
            return -1;
        }
        int dangweiID = shopMoneyItem.nOperaterID;
        // Searches only the filled slots; a duplicate ID resolves to its first position, and no
        // match or a missing shop row gives -1.
        for (int i = 0; i < m_nGoodIDCount;++i )
        {
            if (m_indexFromdangweiID[i] == dangweiID)
            {
                return i;
            }
        }
        return -1;
    }
}
