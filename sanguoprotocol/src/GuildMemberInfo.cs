/*
 * Protobuf record for one guild member: uid, name, guild id, level, fighting, visiting and visited
 * lists, total and current contribution, title, last online and donate times, and friend_warrior,
 * all required.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildMemberInfo {
        [ProtoMember(1, IsRequired = true)]
        public uint uid = default(uint);
        [ProtoMember(2, IsRequired = true)]
        public string name;
        [ProtoMember(3, IsRequired = true)]
        public uint guild_id = default(uint);
        [ProtoMember(4, IsRequired = true)]
        public uint level = default(uint);
        [ProtoMember(5, IsRequired = true)]
        public uint fighting = default(uint);
        /// <summary>
        /// visiting_list and visited_list are plain strings, not repeated fields, so any list
        /// structure lives inside a string format both ends must agree on.
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public string visiting_list;
        [ProtoMember(7, IsRequired = true)]
        public string visited_list;
        [ProtoMember(8, IsRequired = true)]
        public ulong total_contribution = default(ulong);
        /// <summary>
        /// Both contribution fields are ulong, while the two time fields further down are uint.
        /// </summary>
        [ProtoMember(9, IsRequired = true)]
        public ulong cur_contribution = default(ulong);
        [ProtoMember(10, IsRequired = true)]
        public uint title = default(uint);
        [ProtoMember(11, IsRequired = true)]
        public uint last_online_time = default(uint);
        [ProtoMember(12, IsRequired = true)]
        public uint last_donate_time = default(uint);
        [ProtoMember(13, IsRequired = true)]
        public uint friend_warrior = default(uint);
    }
}
