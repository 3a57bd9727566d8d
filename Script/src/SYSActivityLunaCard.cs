/*
 * Validates and requests purchases of luna cards. InitEx accepts the activity only if every
 * '|'-separated entry in strParam1 parses as a shop goods ID whose row is flagged as a luna card;
 * RequestBuyLunaCard checks the player's card record for the activity before sending a one-unit
 * buy request.
 */
using System;
using UnityEngine;
using sanguoprotocol;

public class SYSActivityLunaCard : SYSAcivityBase
{
    public SYSActivityLunaCard()
    {

    }
    public override bool InitEx(CSVActivity.Item rItem)
    {
        // An empty parameter still yields one empty entry, which fails TryParse and rejects the
        // activity.
        string[] goodsIDs = rItem.strParam1.Split('|');
        foreach (string goodsID in goodsIDs)
        {
            int nGoodsId = 0;
            if (!Int32.TryParse(goodsID, out nGoodsId))
            {
                return false;
            }
            CSVShopMoney.Item itemShopMoney = CSVShopMoney.Instance().GetItem(nGoodsId);
            if (itemShopMoney == null)
            {
                return false;
            }
            if (itemShopMoney.iIsLunaCard != 1)
            {
                return false;
            }
        }
        return true;
    }

    public void RequestBuyLunaCard(int nActivityID, int nGoodsId)
    {
        SCLunaCardAsset lunaCardAsset = PlayerData.Instance().GetDataObject<SCLunaCardAsset>(DataTypeIndex.DTI_LunaCardAsset);
        if (null == lunaCardAsset)
        {
            return;
        }
        SCLunaCardData lunaCardData = null;
        // The first card whose activity ID matches is used; a missing asset or no match returns
        // without any notice.
        foreach (var card in lunaCardAsset.kLunaCardDatas)
        {
            if (card.iActivityID == nActivityID)
            {
                lunaCardData = card;
                break;
            }
        }
        if (null == lunaCardData)
        {
            return;
        }
        UInt64 uCurTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
        // Purchase closes at iBuyEndTime itself: an equal time already shows the out-of-period
        // notice, and the paid check runs only after this one.
        if ((Int64)uCurTime >= lunaCardData.iBuyEndTime)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.out_of_buy_period);
            return;
        }
        if (lunaCardData.bPaid)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.luna_card_in_cd);
            return;
        }
        Singleton<SYSShopSystem>.Instance().SendBuyMoneyReq(nGoodsId, 1, "LunaCard");
    }
}
