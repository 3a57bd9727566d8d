/*
 * Protobuf message wrapping a single SCGlobalWarNotifyPlayerBattle in battle_info.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSGlobalWarNotifyPlayerBattle
  {
    [ProtoMember(1)]
    public SCGlobalWarNotifyPlayerBattle battle_info;
  }
}
