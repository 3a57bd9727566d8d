/*
 * Battle notice in which player_id is always written, while target_name, tired_layer and the
 * string battle_id are optional.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCNotifyPlayerBattle
    {
        [ProtoMember(1, IsRequired=true)]
        public uint player_id;
        [ProtoMember(2)]
        public string target_name;
        [ProtoMember(3)]
        public uint tired_layer;
        [ProtoMember(4)]
        public string battle_id;
    }
}
