/*
 * Protobuf message wrapping a single int list named playerid.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCViewPlayerRemoveList
  {
    [ProtoMember(1)]
    public List<int> playerid;
  }
}
