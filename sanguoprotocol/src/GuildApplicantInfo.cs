/*
 * Protobuf record of a guild applicant: uid, name, level, fighting, total contribution,
 * friend_warrior and an optional embedded SelfAvatar.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildApplicantInfo {
        [ProtoMember(1, IsRequired = true)]
        public uint uid = default(uint);
        [ProtoMember(2, IsRequired = true)]
        public string name;
        [ProtoMember(3, IsRequired = true)]
        public uint level = default(uint);
        [ProtoMember(4, IsRequired = true)]
        public uint fighting = default(uint);
        /// <summary>
        /// ulong, unlike the uint fields, so totals above 4,294,967,295 still fit.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public ulong total_contribution = default(ulong);
        [ProtoMember(6, IsRequired = true)]
        public uint friend_warrior = default(uint);
        /// <summary>
        /// Optional embedded message; when null it is not written, and a reader gets null when it
        /// is absent.
        /// </summary>
        [ProtoMember(7)]
        public SelfAvatar avatarinfo = null;
    }
}
