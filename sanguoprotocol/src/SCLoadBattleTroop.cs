/*
 * Pairs an int iBattleType with a list of TroopData entries.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCLoadBattleTroop
    {
        [ProtoMember(1)]
        public int iBattleType;
        [ProtoMember(2)]
        public List<TroopData> troopData;
    }
}
