/*
 * Protobuf snapshot of one player in a global war: from and to building ids, a state with its time
 * left, room, target, tired_layer, path nodes, name, battle and bought battle counts, fighting,
 * round contribution and buff id.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GlobalWarPlayerState {
        /// <summary>
        /// Every field is optional, so any that is 0 is left off the wire and reads back as 0.
        /// </summary>
        [ProtoMember(1)]
        public uint player_id = default(uint);
        [ProtoMember(2)]
        public uint from_building_id = default(uint);
        [ProtoMember(3)]
        public uint to_building_id = default(uint);
        [ProtoMember(4)]
        public uint state = default(uint);
        [ProtoMember(5)]
        public uint state_left_time = default(uint);
        /// <summary>
        /// room_id at tag 6 is the only difference from GuildWarPlayerState, which puts guild_id at
        /// that tag with every other tag matching, so bytes of one parse as the other with tag 6
        /// reinterpreted.
        /// </summary>
        [ProtoMember(6)]
        public uint room_id = default(uint);
        [ProtoMember(7)]
        public uint target_id = default(uint);
        [ProtoMember(8)]
        public uint tired_layer = default(uint);
        /// <summary>
        /// Repeated uint list; an empty path writes nothing and can read back as null.
        /// </summary>
        [ProtoMember(9)]
        public List<uint> path_nodes;
        [ProtoMember(10)]
        public string player_name;
        [ProtoMember(11)]
        public uint battle_count = default(uint);
        [ProtoMember(12)]
        public uint buy_battle_count = default(uint);
        [ProtoMember(13)]
        public uint fighting = default(uint);
        [ProtoMember(14)]
        public uint round_contribution = default(uint);
        [ProtoMember(15)]
        public uint buff_id = default(uint);
    }
}
