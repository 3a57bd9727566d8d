using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSReqGlobalWarCLearTiredLayer
  {
    /// <summary>
    /// Protobuf message carrying one optional uint player_id.
    /// </summary>
    [ProtoMember(1)]
    public uint player_id;
  }
}
