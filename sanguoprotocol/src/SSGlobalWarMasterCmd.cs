/*
 * Protobuf message wrapping an SCGlobalWarMasterCmd together with the all_players uint list and a
 * room_id.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SSGlobalWarMasterCmd
  {
    [ProtoMember(1)]
    public SCGlobalWarMasterCmd cmd;
    [ProtoMember(2)]
    public List<uint> all_players;
    [ProtoMember(3)]
    public uint room_id;
  }
}
