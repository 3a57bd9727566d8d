/*
 * Two optional ints, csvTaskId and maxLevel, each omitted when zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCPvpPlunderInfo
    {
        [ProtoMember(1)]
        public int csvTaskId;
        [ProtoMember(2)]
        public int maxLevel;
    }
}
