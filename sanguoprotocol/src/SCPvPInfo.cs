/*
 * PvP target message holding a required nid, several optional ints and a name, a list of
 * SPvPWarriorInfo and a nested SCPvpPlunderInfo. Tags start at 2, and no member uses tag 1.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCPvPInfo
    {
        [ProtoMember(2, IsRequired=true)]
        public int nid;
        [ProtoMember(3)]
        public int battleType;
        [ProtoMember(4)]
        public int ntargetplayerid;
        [ProtoMember(5)]
        public int force;
        [ProtoMember(6)]
        public int intelligence;
        [ProtoMember(7)]
        public int troops;
        [ProtoMember(8)]
        public int resourcevalue;
        [ProtoMember(9)]
        public string strName;
        [ProtoMember(10)]
        public List<SPvPWarriorInfo> kWarriorInfo;
        /// <summary>
        /// This nested message is length-prefixed under tag 11, and a null value writes nothing.
        /// </summary>
        [ProtoMember(11)]
        public SCPvpPlunderInfo targetPlunderInfo;
    }
}
