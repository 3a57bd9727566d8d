/*
 * Protobuf log entry for an operation: time, type, acting uid and name, and the affected
 * character's uid and name.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildMemberMsgNode {
        /// <summary>
        /// Every field is optional, unlike the required fields of GuildNewsInfo.
        /// </summary>
        [ProtoMember(1)]
        public uint op_time = default(uint);
        [ProtoMember(2)]
        public uint op_type = default(uint);
        [ProtoMember(3)]
        public uint op_uid = default(uint);
        [ProtoMember(4)]
        public string op_name;
        [ProtoMember(5)]
        public uint char_uid = default(uint);
        [ProtoMember(6)]
        public string char_name;
    }
}
