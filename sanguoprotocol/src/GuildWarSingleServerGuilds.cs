/*
 * Protobuf grouping of one server id with its GuildWarGuildSimpleInfo guilds; an empty list can
 * read back as null.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarSingleServerGuilds {
        [ProtoMember(1, IsRequired = true)]
        public uint server_id = default(uint);
        [ProtoMember(2)]
        public List<GuildWarGuildSimpleInfo> guilds;
    }
}
