/*
 * Protobuf feed line pairing two named parties with their guild ids, an operation type, a time and
 * three uint extra data fields, all optional.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarBattleFeed {
        [ProtoMember(1)]
        public string name_1;
        [ProtoMember(2)]
        public uint guild_id_1 = default(uint);
        [ProtoMember(3)]
        public uint op_type = default(uint);
        [ProtoMember(4)]
        public string name_2;
        [ProtoMember(5)]
        public uint guild_id_2 = default(uint);
        [ProtoMember(6)]
        public uint extra_data = default(uint);
        /// <summary>
        /// time sits at tag 7 between extra_data fields; the tags, not the field order, define the
        /// encoding.
        /// </summary>
        [ProtoMember(7)]
        public uint time = default(uint);
        [ProtoMember(8)]
        public uint extra_data_1 = default(uint);
        [ProtoMember(9)]
        public uint extra_data_2 = default(uint);
    }
}
