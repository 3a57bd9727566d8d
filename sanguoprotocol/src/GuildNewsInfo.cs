/*
 * Protobuf guild news item with an id, an operation type, acting and affected uid and name, a time
 * and two uint data fields, every field required.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildNewsInfo {
        [ProtoMember(1, IsRequired = true)]
        public uint news_id = default(uint);
        [ProtoMember(2, IsRequired = true)]
        public uint op_type = default(uint);
        [ProtoMember(3, IsRequired = true)]
        public uint op_uid = default(uint);
        [ProtoMember(4, IsRequired = true)]
        public string op_name;
        [ProtoMember(5, IsRequired = true)]
        public uint char_uid = default(uint);
        [ProtoMember(6, IsRequired = true)]
        public string char_name;
        /// <summary>
        /// op_time is at tag 7 here but at tag 1 in GuildMemberMsgNode, so the two messages can't
        /// be read as each other even though they share field names.
        /// </summary>
        [ProtoMember(7, IsRequired = true)]
        public uint op_time = default(uint);
        [ProtoMember(8, IsRequired = true)]
        public uint news_data = default(uint);
        [ProtoMember(9, IsRequired = true)]
        public uint news_data1 = default(uint);
    }
}
