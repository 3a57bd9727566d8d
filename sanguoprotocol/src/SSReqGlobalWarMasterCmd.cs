using ProtoBuf;
namespace sanguoprotocol
{
  /// <summary>
  /// Protobuf message pairing a GlobalWarMasterCmdNode with a uint room_id.
  /// </summary>
  [ProtoContract]
  public class SSReqGlobalWarMasterCmd
  {
    [ProtoMember(1)]
    public GlobalWarMasterCmdNode cmd;
    [ProtoMember(2)]
    public uint room_id;
  }
}
