/*
 * Protobuf jigsaw entry with an id and a current cell, both optional uints.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class JigsawItem {
        [ProtoMember(1)]
        public uint iJigsawId = default(uint);
        [ProtoMember(2)]
        public uint iCurCell = default(uint);
    }
}
