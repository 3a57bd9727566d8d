/*
 * Item update message holding a list of ItemBag entries, an iOpType int and a bSpecialEffect flag
 * sent as varint 0 or 1.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCItemAssets
    {
        [ProtoMember(1)]
        public List<ItemBag> kBags;
        [ProtoMember(2)]
        public int iOpType;
        [ProtoMember(3)]
        public bool bSpecialEffect;
    }
}
