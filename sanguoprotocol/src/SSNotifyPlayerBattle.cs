/*
 * Protobuf message wrapping a single SCNotifyPlayerBattle in battle_info.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSNotifyPlayerBattle
  {
    [ProtoMember(1)]
    public SCNotifyPlayerBattle battle_info;
  }
}
