/*
 * Map position made of a required iMapID and two floats, x and y, each float sent as a fixed
 * 4-byte value.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCPositionAsset
    {
        [ProtoMember(1, IsRequired=true)]
        public int iMapID;
        [ProtoMember(2, IsRequired=true)]
        public float x;
        [ProtoMember(3, IsRequired=true)]
        public float y;
    }
}
