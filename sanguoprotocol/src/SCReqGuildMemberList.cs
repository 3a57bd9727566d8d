/*
 * Wraps a list of GuildMemberInfo entries, each sent as one tag-1 record.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCReqGuildMemberList
    {
        [ProtoMember(1)]
        public List<GuildMemberInfo> members;
    }
}
