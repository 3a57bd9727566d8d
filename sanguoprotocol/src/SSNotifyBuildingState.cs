/*
 * Protobuf message wrapping a single SCNotifyBuildingState in building_state_info.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSNotifyBuildingState
  {
    [ProtoMember(1)]
    public SCNotifyBuildingState building_state_info;
  }
}
