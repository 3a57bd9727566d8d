/*
 * Wraps one BuildingConquereState as conquere_info under tag 1.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCNotifyBuildingConquereState
    {
        [ProtoMember(1)]
        public BuildingConquereState conquere_info;
    }
}
