/*
 * Wraps a list of GuildApplicantInfo entries, each sent as one tag-1 record.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCReqGuildApplicants
    {
        [ProtoMember(1)]
        public List<GuildApplicantInfo> applicants;
    }
}
