/*
 * Lottery card result in which prototype and realcardguid are always written, followed by zero or
 * more OneCard entries in lieCard.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCLotteryCard
    {
        [ProtoMember(1, IsRequired=true)]
        public int prototype;
        [ProtoMember(2, IsRequired=true)]
        public int realcardguid;
        [ProtoMember(3)]
        public List<OneCard> lieCard;
    }
}
