/*
 * Reward message holding a list of stGoods and an int nRewardSource, which is omitted when it is
 * zero.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCNormalRewardInfo
    {
        [ProtoMember(1)]
        public List<stGoods> goods;
        [ProtoMember(2)]
        public int nRewardSource;
    }
}
