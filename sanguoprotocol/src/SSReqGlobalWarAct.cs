/*
 * Protobuf message pairing a player and room id with a CSReqGlobalWarAct payload and a server id.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSReqGlobalWarAct
  {
    [ProtoMember(1)]
    public uint player_id;
    [ProtoMember(2)]
    public uint room_id;
    [ProtoMember(3)]
    public CSReqGlobalWarAct act_info;
    /// <summary>
    /// Tag 4 is unused; because tags identify fields on the wire, this must stay 5 to match peers.
    /// </summary>
    [ProtoMember(5)]
    public uint server_id;
  }
}
