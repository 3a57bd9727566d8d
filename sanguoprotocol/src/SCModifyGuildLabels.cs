/*
 * Holds new_labels, with each uint written as its own tag-1 varint.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCModifyGuildLabels
    {
        [ProtoMember(1)]
        public List<uint> new_labels;
    }
}
