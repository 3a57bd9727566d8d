/*
 * One field slot holding iFieldId and iCardId as ints and iTrainEndTime and iSkillId as uints;
 * SchoolInfo lists these in kFields.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SchoolFieldInfo
    {
        [ProtoMember(1)]
        public int iFieldId;
        [ProtoMember(2)]
        public int iCardId;
        [ProtoMember(3)]
        public uint iTrainEndTime;
        [ProtoMember(4)]
        public uint iSkillId;
    }
}
