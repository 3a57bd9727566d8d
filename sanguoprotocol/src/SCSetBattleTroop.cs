/*
 * Pairs a battleType int with one TroopData message.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCSetBattleTroop
    {
        [ProtoMember(1)]
        public int battleType;
        [ProtoMember(2)]
        public TroopData troopData;
    }
}
