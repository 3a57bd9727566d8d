/*
 * Wraps a list of GuildNewsInfo entries, each sent as one tag-1 record.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCReqGuildNews
    {
        [ProtoMember(1)]
        public List<GuildNewsInfo> news;
    }
}
