/*
 * Building state update: a list of BuildingStateNode entries together with two always-written
 * guild ids, guild_id_a and guild_id_b.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCNotifyBuildingState
    {
        [ProtoMember(1)]
        public List<BuildingStateNode> state_info;
        [ProtoMember(2, IsRequired=true)]
        public uint guild_id_a;
        [ProtoMember(3, IsRequired=true)]
        public uint guild_id_b;
    }
}
