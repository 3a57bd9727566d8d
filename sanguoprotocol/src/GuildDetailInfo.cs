/*
 * Protobuf description of one guild: id, name, level, description and notice text, exp, money,
 * member count, master uid and name, total fighting, ranking, labels and win count.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildDetailInfo {
        [ProtoMember(1, IsRequired = true)]
        public uint id = default(uint);
        [ProtoMember(2, IsRequired = true)]
        public string name;
        [ProtoMember(3, IsRequired = true)]
        public uint level = default(uint);
        [ProtoMember(4, IsRequired = true)]
        public string desc;
        [ProtoMember(5, IsRequired = true)]
        public string notice;
        [ProtoMember(6, IsRequired = true)]
        public uint exp = default(uint);
        /// <summary>
        /// money is the only ulong here; the other numeric fields are uint.
        /// </summary>
        [ProtoMember(7, IsRequired = true)]
        public ulong money = default(ulong);
        [ProtoMember(8, IsRequired = true)]
        public uint mem_count = default(uint);
        [ProtoMember(9, IsRequired = true)]
        public uint master_uid = default(uint);
        [ProtoMember(10, IsRequired = true)]
        public uint total_fighting = default(uint);
        [ProtoMember(11, IsRequired = true)]
        public uint ranking = default(uint);
        [ProtoMember(12, IsRequired = true)]
        public string master_name;
        /// <summary>
        /// labels is the one optional field, and tag 14 after it is required again, so tag order
        /// and required marking are independent of each other.
        /// </summary>
        [ProtoMember(13)]
        public List<uint> labels;
        [ProtoMember(14, IsRequired = true)]
        public uint win_count = default(uint);
    }
}
