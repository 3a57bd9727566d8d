/*
 * Protobuf message pairing a list of uint player_id values with a required byte-array payload,
 * byteMSG.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSMultiCastMessage
  {
    [ProtoMember(1)]
    public List<uint> player_id;
    [ProtoMember(2, IsRequired=true)]
    public byte[] byteMSG;
  }
}
