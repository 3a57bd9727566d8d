/*
 * Receives bag sync, add and decompose messages from the server, deserializes each into
 * SCItemAssets, and rebroadcasts every rune bag in it through MessageHelper. Bags of other types
 * are ignored, and a message with no bag list does nothing. Init must run to register the three
 * handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;
using System.IO;
using ProtoBuf;

public class SYSBagSystem : Singleton<SYSBagSystem>
{
    
    public SYSBagSystem()
    {

    }

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_BAG_SYNC, OnSync);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_BAG_ADD, OnAdd);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_BAG_DECOMPOSE, OnDecompose);        
    }

    /// <summary>
    /// All three handlers share this protobuf deserialization of the same SCItemAssets message.
    /// </summary>
    private SCItemAssets parseResp(MemoryStream kStream)
    {
        return NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCItemAssets)) as SCItemAssets;
    }

    void OnSync(int iMsgType, System.IO.MemoryStream kStream)
    {
        SCItemAssets kItemAssets = parseResp(kStream);
        if(kItemAssets.kBags == null)
        {
            return;
        }
        List<ItemBag> kBags = kItemAssets.kBags;
        // Only B_RUNE bags are forwarded, so listeners of MN_RuneBag_Sync receive one broadcast
        // per rune bag.
        kBags.ForEach(delegate(ItemBag itemBag)
        {  
            switch (itemBag.iBagType)
            {                
                case (int)BagTypeDef.B_RUNE:
                    MessageHelper.Broadcast<ItemBag>(MessageName.MN_RuneBag_Sync, itemBag);
                    break;
            }
        });
    }

    void OnAdd(int iMsgType, System.IO.MemoryStream kStream)
    {
        SCItemAssets kItemAssets = parseResp(kStream);
        if(kItemAssets.kBags == null)
        {
            return;
        }
        List<ItemBag> kBags = kItemAssets.kBags;
        kBags.ForEach(delegate(ItemBag itemBag)
        {
            switch (itemBag.iBagType)
            {
                case (int)BagTypeDef.B_RUNE:
                    // The add broadcast also carries the message's operation type and
                    // special-effect flag for the listener to use.
                    MessageHelper.Broadcast<ItemBag, int, bool>(MessageName.MN_RuneBag_Add, itemBag, kItemAssets.iOpType, kItemAssets.bSpecialEffect);
                    break;
            }
        });
    }

    void OnDecompose(int iMsgType, System.IO.MemoryStream kStream)
    {
        SCItemAssets kItemAssets = parseResp(kStream);
        if(kItemAssets.kBags == null)
        {
            return;
        }

        List<ItemBag> kBags = kItemAssets.kBags;
        kBags.ForEach(delegate(ItemBag itemBag)
        {
            switch (itemBag.iBagType)
            {
                case (int)BagTypeDef.B_RUNE:
                    // The decompose broadcast carries the operation type but not the
                    // special-effect flag.
                    MessageHelper.Broadcast<ItemBag, int>(MessageName.MN_RuneBag_Decompose, itemBag, kItemAssets.iOpType);
                    break;
            }
        });
    }
}
