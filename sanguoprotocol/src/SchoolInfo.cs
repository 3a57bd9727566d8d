/*
 * Holds iLevel and iUpgradeEndTime as uints, plus a list of SchoolFieldInfo slots under tag 3.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SchoolInfo
    {
        [ProtoMember(1)]
        public uint iLevel;
        [ProtoMember(2)]
        public uint iUpgradeEndTime;
        [ProtoMember(3)]
        public List<SchoolFieldInfo> kFields;
    }
}
